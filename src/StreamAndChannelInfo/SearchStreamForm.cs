/*
 * Dialog that asks whether to search streams or channels, and for the id to look for. The caller
 * reads SearchStream, SearchChannel and SelectedId once it closes. The designer gives the OK
 * button a DialogResult of Cancel, so the result is OK only through its click handler. The label
 * beside the text box follows the chosen option through the two CheckedChanged handlers.
 */
namespace ConfigFileEditor.StreamAndChannelInfo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Streams can be searched by their Id.
	/// Channels can be searched by their Id.
	/// </summary>
	public class SearchStreamForm : Form
	{
		private System.Windows.Forms.RadioButton StreamSearchRadioButton;
		private System.Windows.Forms.RadioButton ChannelSearchRadioButton;
		private System.Windows.Forms.GroupBox SearchGroupBox;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.TextBox IdtextBox;
		private System.Windows.Forms.Label Idlabel;

		/// <summary>
		/// Both radio buttons sit in one group box, so at most one can be checked. The constructor
		/// checks the stream option.
		/// </summary>
		public bool SearchChannel
		{
			get { return ChannelSearchRadioButton.Checked; }
		}

		public bool SearchStream
		{
			get { return StreamSearchRadioButton.Checked; }
		}

		public string SelectedId
		{
			// The text exactly as typed; nothing in this form checks that it is a number or not
			// empty.
			get { return IdtextBox.Text; }
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SearchStreamForm()
		{
			InitializeComponent();
			StreamSearchRadioButton.Checked = true;
			ChannelSearchRadioButton.Checked = false;
			// The designer leaves the label without text, so it is set here to match the stream
			// option checked above.
			Idlabel.Text = "StreamId";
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
			this.StreamSearchRadioButton = new System.Windows.Forms.RadioButton();
			this.ChannelSearchRadioButton = new System.Windows.Forms.RadioButton();
			this.SearchGroupBox = new System.Windows.Forms.GroupBox();
			this.OkButton = new System.Windows.Forms.Button();
			this.Idlabel = new System.Windows.Forms.Label();
			this.IdtextBox = new System.Windows.Forms.TextBox();
			this.SearchGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// StreamSearchRadioButton
			// 
			this.StreamSearchRadioButton.Location = new System.Drawing.Point(12, 16);
			this.StreamSearchRadioButton.Name = "StreamSearchRadioButton";
			this.StreamSearchRadioButton.Size = new System.Drawing.Size(112, 24);
			this.StreamSearchRadioButton.TabIndex = 0;
			this.StreamSearchRadioButton.Text = "Search Stream";
			this.StreamSearchRadioButton.CheckedChanged += new System.EventHandler(this.StreamSearchRadioButton_CheckedChanged);
			// 
			// ChannelSearchRadioButton
			// 
			this.ChannelSearchRadioButton.Location = new System.Drawing.Point(124, 16);
			this.ChannelSearchRadioButton.Name = "ChannelSearchRadioButton";
			this.ChannelSearchRadioButton.Size = new System.Drawing.Size(112, 24);
			this.ChannelSearchRadioButton.TabIndex = 1;
			this.ChannelSearchRadioButton.Text = "Search Channel";
			this.ChannelSearchRadioButton.CheckedChanged += new System.EventHandler(this.ChannelSearchRadioButton_CheckedChanged);
			// 
			// SearchGroupBox
			// 
			this.SearchGroupBox.Controls.Add(this.StreamSearchRadioButton);
			this.SearchGroupBox.Controls.Add(this.ChannelSearchRadioButton);
			this.SearchGroupBox.Location = new System.Drawing.Point(12, 8);
			this.SearchGroupBox.Name = "SearchGroupBox";
			this.SearchGroupBox.Size = new System.Drawing.Size(256, 48);
			this.SearchGroupBox.TabIndex = 2;
			this.SearchGroupBox.TabStop = false;
			this.SearchGroupBox.Text = "Search";
			// 
			// OkButton
			// 
			this.OkButton.DialogResult = DialogResult.Cancel;
			this.OkButton.Location = new System.Drawing.Point(184, 72);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(48, 20);
			this.OkButton.TabIndex = 3;
			this.OkButton.Text = "OK";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// Idlabel
			// 
			this.Idlabel.Location = new System.Drawing.Point(40, 72);
			this.Idlabel.Name = "Idlabel";
			this.Idlabel.Size = new System.Drawing.Size(72, 23);
			this.Idlabel.TabIndex = 4;
			// 
			// IdtextBox
			// 
			this.IdtextBox.Location = new System.Drawing.Point(120, 72);
			this.IdtextBox.Name = "IdtextBox";
			this.IdtextBox.Size = new System.Drawing.Size(64, 20);
			this.IdtextBox.TabIndex = 5;
			this.IdtextBox.Text = "";
			// 
			// SearchStreamForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(280, 109);
			this.Controls.Add(this.IdtextBox);
			this.Controls.Add(this.Idlabel);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.SearchGroupBox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchStreamForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SearchForm";
			this.SearchGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion


		private void StreamSearchRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			Idlabel.Text = "StreamId";
		}

		private void ChannelSearchRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			Idlabel.Text = "ChannelId";
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// Only OK reports OK; closing the form any other way gives Cancel and no search runs.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
