// Tient lieu de la bibliothèque MessageCenterNet : les messages vont sur la sortie d'erreur.
namespace MessageCenterNet.Enum {
    public enum MessageType { Error }
}

namespace MessageCenterNet.Model {
    using MessageCenterNet.Enum;
    using System;

    public static class MessageCenterClient {
        public static void SendMessage(MessageType type, string title, string message) {
            Console.Error.WriteLine("{0} - {1} : {2}", type, title, message);
        }
    }
}
