// Stand-in for the com.ootii.Messages library (not its code): a small working message dispatcher written
// from the game's calls. Listeners are kept by message type; a message with no delay reaches them at once,
// one with a delay after that many seconds of game time (the engine stand-in's frames).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.ootii.Messages
{
    public interface IMessage
    {
        object Sender { get; }
        object Data { get; }
    }

    public delegate void MessageHandler(IMessage rMessage);

    public static class MessageDispatcher
    {
        sealed class Message : IMessage
        {
            public string Type { get; set; }
            public object Sender { get; set; }
            public object Data { get; set; }
            public float Delay { get; set; }
            public float due;
        }

        static readonly Dictionary<string, List<MessageHandler>> listeners = new Dictionary<string, List<MessageHandler>>();
        static readonly List<Message> delayed = new List<Message>();

        static MessageDispatcher()
        {
            EngineLoop.FrameStarted += SendDue;
            EngineLoop.Resetting += delayed.Clear;
        }

        public static void AddListener(string rMessageType, MessageHandler rHandler)
        {
            if (!listeners.TryGetValue(rMessageType, out List<MessageHandler> list)) listeners[rMessageType] = list = new List<MessageHandler>();
            if (!list.Contains(rHandler)) list.Add(rHandler);
        }

        public static void RemoveListener(string rMessageType, MessageHandler rHandler)
        {
            if (listeners.TryGetValue(rMessageType, out List<MessageHandler> list)) list.Remove(rHandler);
        }

        public static void SendMessage(string rType, float rDelay = 0f) { Send(new Message { Type = rType, Delay = rDelay }); }

        public static void SendMessage(object rSender, string rType, object rData, float rDelay = 0f)
        {
            Send(new Message { Sender = rSender, Type = rType, Data = rData, Delay = rDelay });
        }

        public static void SendMessageData(string rType, object rData, float rDelay = 0f) { Send(new Message { Type = rType, Data = rData, Delay = rDelay }); }

        static void Send(Message message)
        {
            if (message.Delay <= 0f) { Dispatch(message); return; }
            message.due = Time.time + message.Delay;
            delayed.Add(message);
        }

        static void SendDue()
        {
            foreach (Message m in delayed.ToArray())
                if (m.due <= Time.time) { delayed.Remove(m); Dispatch(m); }
        }

        static void Dispatch(Message message)
        {
            if (!listeners.TryGetValue(message.Type, out List<MessageHandler> list)) return;
            foreach (MessageHandler handler in list.ToArray()) handler(message);
        }
    }
}
