/*
 * Drives a dialog box from a chain of messages parsed on Start. ShowMessage activates the view and
 * shows a message's portrait, text and a prompt chosen by its type. NextMessage follows nextID
 * until it reaches -1, then hides the view. Update advances Simple messages on a left click inside
 * the playing field, while YesNo messages are not advanced there.
 */
using UnityEngine;

public class MessageBoxController : MonoBehaviour {

    public MessageBoxView view;

    private Message dialog;
    private MessageContent currentMessage;

    public enum MessageType
    {
        None,
        Simple,
        YesNo
    }


    void Start()
    {

        // There are two entries. Id 0 is Simple (type 1) and leads to id 1, a YesNo (type 2)
        // question that ends the chain with -1.
        string jsonFile = "{\"messageContent\":[{\"id\":0,\"messageType\":1,\"portraitIndex\":0,\"messageText\":\"It's been a while, pilot.\",\"nextID\":1}, {\"id\":1,\"messageType\":2,\"portraitIndex\":0,\"messageText\":\"Would you like to go over the controls?\",\"nextID\":-1}]}";
        dialog = Message.CreateFromJSON(jsonFile);
    }

    public void ShowMessage(int id)
    {
        view.gameObject.SetActive(true);
        currentMessage = dialog.GetMessageContentByID(id);
        // The last argument tells the view whether the message is YesNo.
        view.DisplayMessage(currentMessage.portraitIndex, currentMessage.messageText, GetSubTextForMessageType((MessageType)currentMessage.messageType), (MessageType)currentMessage.messageType == MessageType.YesNo);

    }

    public void HideMessage()
    {
        // Only deactivates the view. currentMessage is kept, so Update still sees the last
        // message.
        view.gameObject.SetActive(false);
    }

    public void NextMessage()
    {        
        if (currentMessage.nextID != -1)
        {
            currentMessage = dialog.GetMessageContentByID(currentMessage.nextID);
            ShowMessage(currentMessage.id);
        }else
        {
            HideMessage();
        }
    }

    private string GetSubTextForMessageType(MessageType type)
    {
        string subText = string.Empty;
        switch (type)
        {
            case MessageType.None:
                subText = string.Empty;
                break;
            case MessageType.Simple:
                subText = "Tap to continue";
                break;
            case MessageType.YesNo:
                subText = "Choose an option";
                break;
        }
        return subText;
    }

    void Update() {
        if(currentMessage != null)
        {
            // messageType is cast straight to the enum: 0 is None, 1 is Simple and 2 is YesNo.
            // None and YesNo do nothing here.
            switch((MessageType)currentMessage.messageType)
            {
                case MessageType.Simple:
                    if(Input.GetMouseButtonDown(0) && GameController.Instance.level.CheckIfPointWithinPlayingFieldBounds(Input.mousePosition))
                    {
                        NextMessage();
                    }
                    break;
                case MessageType.YesNo:
                    break;
            }            
        }
    }
}
