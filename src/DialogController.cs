/*
 * Opens and closes a dialog object by sending it a Play message, and forwards button and close
 * events to parent objects using the method names held in its string fields. The dialogClose flag
 * gates the cycle: OpenDialog runs only after DisableDialog or CloseDialog has set the flag, and
 * CloseDialog runs only while it is clear. OnTweened hides the dialog and reports the close once
 * the flag is set.
 */
using UnityEngine;

[System.Serializable]
public class DialogController : MonoBehaviour
{
    #region --Field--
	
	public string callOnPressed;
	public string callAfterPressed;
	public string callOnClosed;
	public bool closeWhenButtonPressed;
    public GameObject dialog;
    public GameObject label;
    
	/// <summary>
	/// Starts false, so the dialog counts as open and OpenDialog does nothing until DisableDialog
	/// or CloseDialog has run.
	/// </summary>
	private bool dialogClose;			// ダイアログが閉じているか

	#endregion
	
	#region --Method--
	
	/// <summary>
	/// オブジェクト初期化
	/// </summary>
	public void Start()
    {
    }
	
	/// <summary>
	/// 更新処理
	/// </summary>
	public void Update()
	{}

    public void DisableDialog()
    {
        dialogClose = true;
        NMHBehaviour.disableGameObject(dialog);
    }
    
    public void OnDialogPressed()
    {
        
    }
    
    public void    AfterDialogPressed()
    {
        // Upward messages use DontRequireReceiver, so a name no parent handles is ignored rather
        // than raising an error.
        if(!string.IsNullOrEmpty(callAfterPressed))
            SendMessageUpwards(callAfterPressed,SendMessageOptions.DontRequireReceiver);
        if(closeWhenButtonPressed)
            CloseDialog();
    }
	
	public void    OnDialogClosed()
	{
		if(!string.IsNullOrEmpty(callOnClosed))
			SendMessageUpwards(callOnClosed,gameObject,SendMessageOptions.DontRequireReceiver);
	}

	public void    CloseDialog()
	{
		if(dialogClose)return;
        dialogClose = true;

        if(dialog != null)
            dialog.SendMessage("Play",false);
	}

    public void    OpenDialog(int type)
    {
        if(!dialogClose)
            return;
        dialogClose = false;

        if ( dialog != null )
        {
            NMHBehaviour.enableGameObject( dialog );
            dialog.SendMessage("Play",true);

            // Leaves the dialog at 0.5 scale on x and 0.2 on y, keeping z, with each axis read
            // back before it is written.
            Vector3 scale = dialog.transform.localScale;
            scale.x = 0.5f;
            dialog.transform.localScale = scale;
            scale = dialog.transform.localScale;
            scale.y = 0.2f;
            dialog.transform.localScale = scale;
        }
        
        if (label != null )
            label.SendMessage("SetLabel", StringTables.instance().getDialogMessage(type));
    }
	
    public void OnTweened()
    {
        if(dialogClose)
        {
            NMHBehaviour.disableGameObject(dialog);
			if(!string.IsNullOrEmpty(callOnClosed))
				SendMessageUpwards(callOnClosed);
		}
    }
	
    public bool IsEnable()
	{ 
		// A missing dialog reports false instead of throwing.
		bool res = (dialog != null);
		if(res)
			res = dialog.active;
		return res; 
	}
	#endregion
}
