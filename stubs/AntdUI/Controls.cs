// Stand-in for the AntdUI control library, which no registry here serves: plain Windows Forms
// controls with only the members that the module's designer code sets.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    public enum TTypeMini
    {
        Default,
        Primary,
    }

    public class Label : System.Windows.Forms.Label
    {
    }

    public class Button : System.Windows.Forms.Button
    {
        private TTypeMini type;

        /// <summary>A primary button is drawn highlighted.</summary>
        public TTypeMini Type
        {
            get => type;
            set
            {
                type = value;
                BackColor = value == TTypeMini.Primary ? Color.FromArgb(22, 119, 255) : SystemColors.Control;
                ForeColor = value == TTypeMini.Primary ? Color.White : SystemColors.ControlText;
            }
        }
    }

    /// <summary>Two date pickers side by side: the start and the end of a range.</summary>
    public class DatePickerRange : UserControl
    {
        private readonly DateTimePicker start = new DateTimePicker { Format = DateTimePickerFormat.Short, Dock = DockStyle.Left };
        private readonly DateTimePicker end = new DateTimePicker { Format = DateTimePickerFormat.Short, Dock = DockStyle.Fill };

        public DatePickerRange()
        {
            Controls.Add(end);
            Controls.Add(start);
        }

        public DateTime[] Value
        {
            get => new[] { start.Value, end.Value };
            set
            {
                start.Value = value[0];
                end.Value = value[1];
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            start.Width = Width / 2;
            base.OnLayout(e);
        }
    }

    /// <summary>A title bar with an icon, a text and, with ShowButton, a button that closes its form.</summary>
    public class PageHeader : Control
    {
        private readonly System.Windows.Forms.Button close = new System.Windows.Forms.Button { Text = "×", Dock = DockStyle.Right, Width = 40, FlatStyle = FlatStyle.Flat, Visible = false };

        public PageHeader()
        {
            close.FlatAppearance.BorderSize = 0;
            close.Click += (sender, e) => FindForm()?.Close();
            Controls.Add(close);
        }

        public Image Icon { get; set; }

        public bool ShowIcon { get; set; }

        private bool showButton;

        public bool ShowButton
        {
            get => showButton;
            set => close.Visible = showButton = value;
        }

        /// <summary>Only false is set, and no maximize or minimize button is drawn.</summary>
        public bool MaximizeBox { get; set; }

        public bool MinimizeBox { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int x = 6;
            if (ShowIcon && Icon != null)
            {
                e.Graphics.DrawImage(Icon, x, (Height - 16) / 2, 16, 16);
                x += 22;
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(x, 0, Width - x, Height), ForeColor, TextFormatFlags.VerticalCenter);
            base.OnPaint(e);
        }
    }
}
