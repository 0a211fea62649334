// Stand-in for UnityEngine.UI.InputField: a one-line text box. `focused` is the field that takes
// the typed keys: the last one activated or selected, while it stays active and enabled, until it
// is deactivated. The start types into it by changing its text.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        static InputField focusedField;

        public static InputField focused =>
            focusedField != null && focusedField.isActiveAndEnabled ? focusedField : null;

        string value = "";
        public string text { get => value; set => this.value = value ?? ""; }
        public int caretPosition { get; set; }
        public bool isFocused => focused == this;

        public void ActivateInputField()
        {
            if (IsActive() && interactable) focusedField = this;
        }

        public void DeactivateInputField()
        {
            if (focusedField == this) focusedField = null;
        }

        public override void Select()
        {
            base.Select();
            ActivateInputField();
        }

        void OnDisable() { DeactivateInputField(); }

        public void MoveTextEnd(bool shift) { caretPosition = text.Length; }
        public void MoveTextStart(bool shift) { caretPosition = 0; }
    }
}
