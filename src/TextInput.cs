/*
 * Strips NGUI symbol markup from the attached UIInput's submitted text and, if anything remains,
 * shows it on the main menu plate label, stores it in Level and refreshes the vehicle chooser's
 * plate.
 */
using UnityEngine;

[RequireComponent(typeof(UIInput))]
public class TextInput : MonoBehaviour
{
    UIInput mInput;

    public MainMenu mainMenu;
    void Start()
    {
        mInput = GetComponent<UIInput>();
        mInput.label.maxLineCount = 1;
    }

    public void OnSubmit()
    {
        string text = NGUIText.StripSymbols(mInput.value);

        // Caps plates at 14 characters; a 20-character entry keeps its first 14.
        if (text.Length > 14)
        {
            text = text.Substring(0, 14);
        }

        // An entry that is empty after stripping changes nothing and leaves the field selected.
        if (!string.IsNullOrEmpty(text))
        {
            mainMenu.mCarplate_label.text = text;
            mInput.isSelected = false;
            Level.SetLicensePlateText(text);
            mainMenu.vehChooser.UpdateLicensePlate();
        }
    }
}
