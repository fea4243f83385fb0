// Stand-in for the maker's in-house framework: windows and the message box.
using System;
using UnityEngine;
using UnityEngine.UI;

public enum eMessageBoxType
{
    None,
    OK
}

public enum eMessageBoxButton
{
    OK
}

public class JWindow_base : MonoBehaviour
{
    public static string GuiPath;
}

public class JWindow_MessageBox : JWindow_base
{
    public Text Text;
}

public class JWindowManager
{
    JWindow_MessageBox _messageBox;
    Action<eMessageBoxButton> _onClose;

    public void SetMessageBox(JWindow_MessageBox messageBox)
    {
        _messageBox = messageBox;
    }

    /// <summary>
    /// Shows the box with the text and keeps the callback for CloseMessageBox.
    /// </summary>
    public void ShowMessageBox(eMessageBoxType mbtype, string text, Action<eMessageBoxButton> fun_res)
    {
        JLogger.Write("[MessageBox]" + text);
        _onClose = fun_res;
        _messageBox.Text.text = text;
        _messageBox.gameObject.SetActive(true);
    }

    public void CloseMessageBox(eMessageBoxButton btnType)
    {
        _messageBox.gameObject.SetActive(false);
        var onClose = _onClose;
        _onClose = null;
        onClose?.Invoke(btnType);
    }
}
