/*
 * Modal dialog that asks whether to search for a block or a playtime, and which id to look for.
 * The two radio buttons sit in one group box, so checking one clears the other, and each relabels
 * the id field. The blocks page reads SearchBlock, SearchPlaytime and SelectedId only after
 * ShowDialog returns OK.
 */
namespace ConfigFileEditor.Blocks
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Blocks can be searched by its Id.
	/// Playtime can be searched by its Id.
	/// </summary>
	public class SearchBlocksForm : Form
	{
		private System.Windows.Forms.RadioButton BlockSearchRadioButton;
		private System.Windows.Forms.RadioButton PlaytimeSearchRadioButton;
		private System.Windows.Forms.GroupBox SearchGroupBox;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.TextBox IdtextBox;
		private System.Windows.Forms.Label Idlabel;

		public bool SearchPlaytime
		{
			get { return PlaytimeSearchRadioButton.Checked; }
		}

		public bool SearchBlock
		{
			get { return BlockSearchRadioButton.Checked; }
		}

		/// <summary>
		/// Returned exactly as typed, without trimming, and passed straight to the controller's
		/// lookup.
		/// </summary>
		public string SelectedId
		{
			get { return IdtextBox.Text; }
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SearchBlocksForm()
		{
			InitializeComponent();
			// Block search starts checked, so the label starts as BlockId to match it.
			BlockSearchRadioButton.Checked = true;
			PlaytimeSearchRadioButton.Checked = false;
			Idlabel.Text = "BlockId";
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SearchBlocksForm));
			this.BlockSearchRadioButton = new System.Windows.Forms.RadioButton();
			this.PlaytimeSearchRadioButton = new System.Windows.Forms.RadioButton();
			this.SearchGroupBox = new System.Windows.Forms.GroupBox();
			this.OkButton = new System.Windows.Forms.Button();
			this.Idlabel = new System.Windows.Forms.Label();
			this.IdtextBox = new System.Windows.Forms.TextBox();
			this.SearchGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// BlockSearchRadioButton
			// 
			this.BlockSearchRadioButton.Location = new System.Drawing.Point(12, 16);
			this.BlockSearchRadioButton.Name = "BlockSearchRadioButton";
			this.BlockSearchRadioButton.Size = new System.Drawing.Size(112, 24);
			this.BlockSearchRadioButton.TabIndex = 0;
			this.BlockSearchRadioButton.Text = "Search Block";
			this.BlockSearchRadioButton.CheckedChanged += new System.EventHandler(this.BlockSearchRadioButton_CheckedChanged);
			// 
			// PlaytimeSearchRadioButton
			// 
			this.PlaytimeSearchRadioButton.Location = new System.Drawing.Point(124, 16);
			this.PlaytimeSearchRadioButton.Name = "PlaytimeSearchRadioButton";
			this.PlaytimeSearchRadioButton.Size = new System.Drawing.Size(112, 24);
			this.PlaytimeSearchRadioButton.TabIndex = 1;
			this.PlaytimeSearchRadioButton.Text = "Search Playtime";
			this.PlaytimeSearchRadioButton.CheckedChanged += new System.EventHandler(this.PlaytimeSearchRadioButton_CheckedChanged);
			// 
			// SearchGroupBox
			// 
			this.SearchGroupBox.Controls.Add(this.BlockSearchRadioButton);
			this.SearchGroupBox.Controls.Add(this.PlaytimeSearchRadioButton);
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
			// SearchBlocksForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(280, 109);
			this.Controls.Add(this.IdtextBox);
			this.Controls.Add(this.Idlabel);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.SearchGroupBox);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchBlocksForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SearchForm";
			this.SearchGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion


		private void BlockSearchRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			Idlabel.Text = "BlockId";
		}

		private void PlaytimeSearchRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			Idlabel.Text = "PlaytimeId";
		}

		/// <summary>
		/// Closing the dialog any other way leaves a non-OK result, and the blocks page then runs
		/// no search.
		/// </summary>
		private void OkButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
