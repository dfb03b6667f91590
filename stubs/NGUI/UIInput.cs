// Stand-in for NGUI (a UI renderer, not rebuilt here): the input field, with only the members the
// project calls. Typed text reaches it through Validate, as NGUI's keyboard handling does.
using System.Text;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public delegate char OnValidate(string text, int charIndex, char addedChar);

	public OnValidate onValidate;

	/// <summary>
	/// Passes each character through onValidate with the text accepted so far; a returned 0
	/// drops the character.
	/// </summary>
	public string Validate(string val)
	{
		StringBuilder sb = new StringBuilder();
		foreach (char c in val)
		{
			char r = onValidate != null ? onValidate(sb.ToString(), sb.Length, c) : c;
			if (r != 0)
				sb.Append(r);
		}
		return sb.ToString();
	}
}
