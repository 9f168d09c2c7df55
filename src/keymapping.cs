/*
 * A user control that shows a caption label beside a text box for capturing one key. A key pressed
 * in the box becomes the mapped key, its KeysConverter text is shown in the box, and the keystroke
 * itself is swallowed. A flag records whether the key differs from earlier values until
 * resetKeyChanged clears it, and setDefaultKey restores KeyDefault. ActionMapping and
 * ImageFileName are only stored for callers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlLibrary
{
	public class KeyMapping : UserControl
	{
		private Panel groupBox1;

		private Label label10;

		private TextBox textBox1;

		private Container components;

		private Keys mapped_key_;

		private Keys default_key_;

		private string action_name_;

		private string image_file_name_;

		private bool key_changed_;

		[Category("Appearance")]
		[Browsable(true)]
		[Description("-")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			set
			{
				// The caption lives on the label, so this property reads and writes the label's
				// text instead of the control's own.
				label10.Text = value;
			}
			get
			{
				return label10.Text;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[Description("-")]
		[Category("Appearance")]
		public virtual string ImageFileName
		{
			get
			{
				return image_file_name_;
			}
			set
			{
				image_file_name_ = value;
			}
		}

		[Category("Appearance")]
		[Description("-")]
		[Browsable(true)]
		public Keys Key
		{
			set
			{
				mapped_key_ = value;
				// Every assignment refreshes the box, so the display always matches mapped_key_.
				textBox1.Text = new KeysConverter().ConvertToString(mapped_key_);
			}
			get
			{
				return mapped_key_;
			}
		}

		[Browsable(true)]
		[Description("-")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Appearance")]
		public Keys KeyDefault
		{
			get
			{
				return default_key_;
			}
			set
			{
				default_key_ = value;
			}
		}

		public string KeyString
		{
			get
			{
				return new KeysConverter().ConvertToString(mapped_key_);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("The action the Key is mapped to.")]
		[Category("Appearance")]
		[Browsable(true)]
		public string ActionMapping
		{
			get
			{
				return action_name_;
			}
			set
			{
				action_name_ = value;
			}
		}

		public KeyMapping()
		{
			try
			{
				InitializeComponent();
				// Going through the setter rather than the field makes the box show Space from the
				// start.
				Key = Keys.Space;
				default_key_ = Keys.Space;
				action_name_ = "UNKNOWN ACTION";
				ImageFileName = "button_unset.png";
				key_changed_ = false;
			}
			catch
			{
				// If construction fails, the partly built control is disposed before the exception
				// is rethrown.
				base.Dispose(true);
				throw;
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					DisposeComponents();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private void InitializeComponent()
		{
			groupBox1 = new System.Windows.Forms.Panel();
			label10 = new System.Windows.Forms.Label();
			textBox1 = new System.Windows.Forms.TextBox();
			groupBox1.SuspendLayout();
			SuspendLayout();
			groupBox1.AutoScroll = true;
			groupBox1.AutoSize = true;
			groupBox1.BackColor = System.Drawing.Color.Transparent;
			groupBox1.Controls.Add(label10);
			groupBox1.Controls.Add(textBox1);
			groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			groupBox1.Location = new System.Drawing.Point(0, 0);
			groupBox1.Margin = new System.Windows.Forms.Padding(0);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(220, 23);
			groupBox1.TabIndex = 9;
			groupBox1.Enter += new System.EventHandler(groupBox1_Enter);
			label10.AutoSize = true;
			label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label10.Location = new System.Drawing.Point(3, 5);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(24, 13);
			label10.TabIndex = 4;
			label10.Text = "text";
			textBox1.Cursor = System.Windows.Forms.Cursors.IBeam;
			textBox1.Location = new System.Drawing.Point(114, 2);
			textBox1.Name = "textBox1";
			textBox1.ShortcutsEnabled = false;
			textBox1.Size = new System.Drawing.Size(75, 20);
			textBox1.TabIndex = 5;
			textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(textBox1_KeyDown);
			textBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(textBox1_MouseDown);
			base.Controls.Add(groupBox1);
			base.Margin = new System.Windows.Forms.Padding(0);
			base.Name = "KeyMapping";
			base.Size = new System.Drawing.Size(220, 23);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		private void DisposeComponents()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		private void textBox1_KeyDown(object sender, KeyEventArgs e)
		{
			// Pressing the key that is already mapped leaves the changed flag as it is.
			key_changed_ |= (e.KeyCode != Key);
			Key = e.KeyCode;
			// These stop the character from being typed into the box, which would overwrite the
			// converter text just set.
			e.Handled = true;
			e.SuppressKeyPress = true;
		}

		private void textBox1_MouseDown(object sender, MouseEventArgs e)
		{
		}

		public void setDefaultKey()
		{
			// This replaces the flag instead of combining with it: with Key A and default Space
			// the flag becomes true, but if Key is already Space, an earlier change is cleared to
			// false.
			key_changed_ = (KeyDefault != Key);
			Key = KeyDefault;
		}

		public bool isKeyChanged()
		{
			return key_changed_;
		}

		public void resetKeyChanged()
		{
			key_changed_ = false;
		}

		private void groupBox1_Enter(object sender, EventArgs e)
		{
		}
	}
}
