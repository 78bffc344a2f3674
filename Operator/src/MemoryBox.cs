using System.Drawing;
using System.Windows.Forms;

namespace Demo
{
    public enum MemoryBoxResult { Yes, YesToAll, No, NoToAll, Cancel }

    /// <summary>
    /// Frage mit "Ja", "Ja, alle", "Nein", "Nein, keine" und "Abbrechen" für eine Folge von
    /// Einträgen: nach "Ja, alle" oder "Nein, keine" antwortet dieselbe MemoryBox ohne zu fragen.
    /// </summary>
    public class MemoryBox
    {
        private MemoryBoxResult? _remembered;

        public MemoryBoxResult ShowMemoryDialog(string msg, string title)
        {
            if (_remembered.HasValue)
            {
                return _remembered.Value;
            }
            MemoryBoxResult result = MemoryBoxResult.Cancel;
            using (Form f = new Form())
            {
                f.Text = title;
                f.FormBorderStyle = FormBorderStyle.FixedDialog;
                f.MaximizeBox = false;
                f.MinimizeBox = false;
                f.ShowInTaskbar = false;
                f.StartPosition = FormStartPosition.CenterParent;
                f.ClientSize = new Size(420, 110);
                f.Controls.Add(new Label { Text = msg, Location = new Point(10, 10), Size = new Size(400, 55) });
                string[] texts = { "&Ja", "Ja, &alle", "&Nein", "Nein, &keine", "Abbre&chen" };
                for (int i = 0; i < texts.Length; i++)
                {
                    MemoryBoxResult r = (MemoryBoxResult)i;
                    Button b = new Button { Text = texts[i], Location = new Point(10 + i * 81, 75), Size = new Size(77, 25) };
                    b.Click += delegate { result = r; f.DialogResult = DialogResult.OK; };
                    f.Controls.Add(b);
                    if (r == MemoryBoxResult.Cancel)
                    {
                        f.CancelButton = b;
                    }
                }
                f.ShowDialog();
            }
            if (result == MemoryBoxResult.YesToAll || result == MemoryBoxResult.NoToAll)
            {
                _remembered = result;
            }
            return result;
        }
    }
}
