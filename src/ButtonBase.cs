using UnityEngine;
using UnityEngine.UI;

public class ButtonBase : MonoBehaviour {

	public Text buttonText;

	public void SetText(string text)
	{
		buttonText.text = text;
	}

	// A tap on the button calls this.
	public virtual void OnClicked()
	{
	}
}
