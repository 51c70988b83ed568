namespace ConfigFileEditor.PlaytimeInfo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Asks for the PlaytimeId to search for.
	/// </summary>
	public class PlaytimeSearchForm : Form
	{
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.TextBox IdtextBox;
		private System.Windows.Forms.Label Idlabel;

		public string PlaytimeIdText
		{
			// Raw text, passed to the search without validation; it may be empty.
			get { return IdtextBox.Text; }
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PlaytimeSearchForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.OkButton = new System.Windows.Forms.Button();
			this.Idlabel = new System.Windows.Forms.Label();
			this.IdtextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// OkButton
			// 
			this.OkButton.DialogResult = DialogResult.Cancel;
			this.OkButton.Location = new System.Drawing.Point(184, 16);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(48, 20);
			this.OkButton.TabIndex = 2;
			this.OkButton.Text = "OK";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// Idlabel
			// 
			this.Idlabel.Location = new System.Drawing.Point(40, 16);
			this.Idlabel.Name = "Idlabel";
			this.Idlabel.Size = new System.Drawing.Size(72, 23);
			this.Idlabel.TabIndex = 0;
			this.Idlabel.Text = "PlaytimeId";
			// 
			// IdtextBox
			// 
			this.IdtextBox.Location = new System.Drawing.Point(120, 16);
			this.IdtextBox.Name = "IdtextBox";
			this.IdtextBox.Size = new System.Drawing.Size(64, 20);
			this.IdtextBox.TabIndex = 1;
			this.IdtextBox.Text = "";
			// 
			// PlaytimeSearchForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(280, 53);
			this.Controls.Add(this.IdtextBox);
			this.Controls.Add(this.Idlabel);
			this.Controls.Add(this.OkButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PlaytimeSearchForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SearchForm";
			this.ResumeLayout(false);
		}
		#endregion

		private void OkButton_Click(object sender, EventArgs e)
		{
			// Only OK reports OK; closing the form any other way gives Cancel and no search runs.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
