/*
 * Defines two property attributes that carry metadata, and the main window that hosts three tab
 * pages in a single tab control. Main decides how the form and its dependencies are built: a first
 * argument of "1" selects Assembler.GetDependenciesFromSpringObjects, any other input selects
 * Assembler.CreateDependencies. Whichever form is returned is run as the application's main form.
 * Any exception raised while building or running it is shown in a message box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Spring.Objects.Factory.Config;
using Spring.Context.Support;
using Spring.Context;

namespace ConfigFileEditor
{
    [AttributeUsage(AttributeTargets.Property)]
        public class TypeContainedAttribute : Attribute
        {
            /// <summary>
            /// Set once by the constructor and only readable afterwards through
            /// TypeContainedInCollection.
            /// </summary>
            private Type _typeContainedInCollection;

            public TypeContainedAttribute(Type typeContainedInCollection)
            {
                _typeContainedInCollection = typeContainedInCollection;
            }

            public Type TypeContainedInCollection
            {
                get
                {
                    return _typeContainedInCollection;
                }
            }
        }

    [AttributeUsage(AttributeTargets.Property)]
        public class HiddenForDataBindingAttribute : Attribute
        {
            private bool _isHidden;

            /// <summary>
            /// The parameterless form gives IsHidden false, so the attribute applied without an
            /// argument does not mark a property as hidden.
            /// </summary>
            public HiddenForDataBindingAttribute()
            {
                _isHidden = false;
            }

            public HiddenForDataBindingAttribute(bool isHidden)
            {
                _isHidden = isHidden;
            }

            public bool IsHidden
            {
                get
                {
                    return _isHidden;
                }
            }
        }

    public class MainForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TabControl FileTypeSelectorTabControl;
        /// <summary>
        /// The three pages are public fields, so code outside the form can reach them;
        /// InitializeComponent leaves each page's Controller null.
        /// </summary>
        public ConfigFileEditor.PlaytimeInfo.playtimeInfoPage PlaytimeInfoPage;
        public ConfigFileEditor.Blocks.blocksPage BlocksPage;
        public ConfigFileEditor.StreamAndChannelInfo.streamChannelInfoPage StreamandchannelInfoPage;
        
        private System.ComponentModel.IContainer components = null;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The designer container is disposed only when disposing is true, not on the finalizer
        /// path.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            this.FileTypeSelectorTabControl = new System.Windows.Forms.TabControl();
            this.PlaytimeInfoPage = new ConfigFileEditor.PlaytimeInfo.playtimeInfoPage();
            this.BlocksPage = new ConfigFileEditor.Blocks.blocksPage();
            this.StreamandchannelInfoPage = new ConfigFileEditor.StreamAndChannelInfo.streamChannelInfoPage();
            this.FileTypeSelectorTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // FileTypeSelectorTabControl
            // 
            this.FileTypeSelectorTabControl.Controls.Add(this.PlaytimeInfoPage);
            this.FileTypeSelectorTabControl.Controls.Add(this.BlocksPage);
            this.FileTypeSelectorTabControl.Controls.Add(this.StreamandchannelInfoPage);
            this.FileTypeSelectorTabControl.Location = new System.Drawing.Point(16, 16);
            this.FileTypeSelectorTabControl.Name = "FileTypeSelectorTabControl";
            this.FileTypeSelectorTabControl.SelectedIndex = 0;
            this.FileTypeSelectorTabControl.Size = new System.Drawing.Size(540, 504);
            this.FileTypeSelectorTabControl.TabIndex = 0;
            // 
            // PlaytimeInfoPage
            // 
            this.PlaytimeInfoPage.Controller = null;
            this.PlaytimeInfoPage.Location = new System.Drawing.Point(4, 22);
            this.PlaytimeInfoPage.Name = "PlaytimeInfoPage";
            this.PlaytimeInfoPage.Size = new System.Drawing.Size(532, 478);
            this.PlaytimeInfoPage.TabIndex = 0;
            this.PlaytimeInfoPage.Text = "Playtime Info";
            this.PlaytimeInfoPage.ToolTipText = "Playtimes listed in PlaytimeInfo file";
            // 
            // BlocksPage
            // 
            this.BlocksPage.Controller = null;
            this.BlocksPage.Location = new System.Drawing.Point(4, 22);
            this.BlocksPage.Name = "BlocksPage";
            this.BlocksPage.Size = new System.Drawing.Size(532, 478);
            this.BlocksPage.TabIndex = 1;
            this.BlocksPage.Text = "Blocks";
            // 
            // StreamandchannelInfoPage
            // 
            this.StreamandchannelInfoPage.Controller = null;
            this.StreamandchannelInfoPage.Location = new System.Drawing.Point(4, 22);
            this.StreamandchannelInfoPage.Name = "StreamandchannelInfoPage";
            this.StreamandchannelInfoPage.Size = new System.Drawing.Size(532, 478);
            this.StreamandchannelInfoPage.TabIndex = 2;
            this.StreamandchannelInfoPage.Text = "Transmission Stream and ChannelInfo";
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(576, 531);
            this.Controls.Add(this.FileTypeSelectorTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "Config file Editor Tool";
            this.FileTypeSelectorTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Compared case-sensitively with args[0]; for example, launching with the argument "1"
        /// takes the Spring path.
        /// </summary>
        public static string CREATEOBJECTSUSINGSPRING = "1";

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // The length check comes first, so args[0] is never read when no arguments are
                // passed.
                if (args.Length > 0 && args[0].Equals(CREATEOBJECTSUSINGSPRING))
                {
                    Application.Run(Assembler.GetDependenciesFromSpringObjects());  
                }
                else
                {
                    Application.Run(Assembler.CreateDependencies());                    
                }
            }
            catch (Exception e)
            {
                // ToString gives the exception type, message and stack trace.
                MessageBox.Show(e.ToString());
            }
        }
    }
}
