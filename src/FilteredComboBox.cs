using System.Windows.Controls;
using System.Windows.Input;

namespace videoteka
{
    /// <summary>
    /// A ComboBox whose drop-down shows, as the user types, only the items that contain the typed
    /// text.
    /// </summary>
    public class FilteredComboBox : ComboBox
    {
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Moving through the list or confirming with Enter is not typing.
            if (e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Return)
                return;
            string upisano = Text;
            Items.Filter = stavka => stavka.ToString().Contains(upisano);
            IsDropDownOpen = true;
            // Opening the drop-down selects the whole text; put the caret back after it so that
            // typing goes on.
            TextBox unos = (TextBox)Template.FindName("PART_EditableTextBox", this);
            if (unos != null)
                unos.CaretIndex = unos.Text.Length;
        }
    }
}
