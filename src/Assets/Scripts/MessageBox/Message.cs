/*
 * JSON-backed dialog data. CreateFromJSON fills messageContent through JsonUtility.
 * GetMessageContentByID returns the first entry with that id and throws InvalidOperationException
 * when none matches. nextID links entries into a chain.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class Message
{
    public MessageContent[] messageContent;

    public static Message CreateFromJSON(string JSONString)
    {
        return JsonUtility.FromJson<Message>(JSONString);
    }

    public MessageContent GetMessageContentByID(int id)
    {
        return messageContent.First(m => m.id == id);

    }
}

[Serializable]
public class MessageContent
{
    public int id;
    public int messageType;
    /// <summary>
    /// 0 - Orange
    /// 1 - Purple
    /// </summary>

    public int portraitIndex;
    public string messageText;
    public int nextID;
}
