namespace DYMO.RhinoPro.Wizard
{
 partial class WizardItem_GraphicsPage
 {
  private System.ComponentModel.IContainer components = null;

  protected override void Dispose(bool disposing)
  {
   if (disposing && (components != null))
   {
    components.Dispose();
   }
   base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
   System.Windows.Forms.GroupBox groupBox1;
   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardItem_GraphicsPage));
   this.deleteTrailerButton = new System.Windows.Forms.Button();
   this.addTrailerButton = new System.Windows.Forms.Button();
   this.deleteLeaderButton = new System.Windows.Forms.Button();
   this.addLeaderButton = new System.Windows.Forms.Button();
   this.trailerPreview = new System.Windows.Forms.PictureBox();
   this.leaderPreview = new System.Windows.Forms.PictureBox();
   this.pictureLeader = new System.Windows.Forms.PictureBox();
   this.pictureTrailer = new System.Windows.Forms.PictureBox();
   groupBox1 = new System.Windows.Forms.GroupBox();
   System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
   System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
   groupBox1.SuspendLayout();
   ((System.ComponentModel.ISupportInitialize)(this.trailerPreview)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.leaderPreview)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.pictureLeader)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.pictureTrailer)).BeginInit();
   this.SuspendLayout();
   // 
   // groupBox1
   // 
   groupBox1.AccessibleDescription = null;
   groupBox1.AccessibleName = null;
   resources.ApplyResources(groupBox1, "groupBox1");
   groupBox1.BackgroundImage = null;
   groupBox1.Controls.Add(this.deleteTrailerButton);
   groupBox1.Controls.Add(this.addTrailerButton);
   groupBox1.Controls.Add(this.deleteLeaderButton);
   groupBox1.Controls.Add(this.addLeaderButton);
   groupBox1.Controls.Add(label3);
   groupBox1.Controls.Add(label2);
   groupBox1.Controls.Add(this.trailerPreview);
   groupBox1.Controls.Add(this.leaderPreview);
   groupBox1.Controls.Add(this.pictureLeader);
   groupBox1.Controls.Add(this.pictureTrailer);
   groupBox1.Font = null;
   groupBox1.Name = "groupBox1";
   groupBox1.TabStop = false;
   // 
   // deleteTrailerButton
   // 
   this.deleteTrailerButton.AccessibleDescription = null;
   this.deleteTrailerButton.AccessibleName = null;
   resources.ApplyResources(this.deleteTrailerButton, "deleteTrailerButton");
   this.deleteTrailerButton.BackgroundImage = null;
   this.deleteTrailerButton.Font = null;
   this.deleteTrailerButton.Name = "deleteTrailerButton";
   this.deleteTrailerButton.UseVisualStyleBackColor = true;
   this.deleteTrailerButton.Click += new System.EventHandler(this.deleteTrailerButton_Click);
   // 
   // addTrailerButton
   // 
   this.addTrailerButton.AccessibleDescription = null;
   this.addTrailerButton.AccessibleName = null;
   resources.ApplyResources(this.addTrailerButton, "addTrailerButton");
   this.addTrailerButton.BackgroundImage = null;
   this.addTrailerButton.Font = null;
   this.addTrailerButton.Name = "addTrailerButton";
   this.addTrailerButton.UseVisualStyleBackColor = true;
   this.addTrailerButton.Click += new System.EventHandler(this.addTrailerButton_Click);
   // 
   // deleteLeaderButton
   // 
   this.deleteLeaderButton.AccessibleDescription = null;
   this.deleteLeaderButton.AccessibleName = null;
   resources.ApplyResources(this.deleteLeaderButton, "deleteLeaderButton");
   this.deleteLeaderButton.BackgroundImage = null;
   this.deleteLeaderButton.Font = null;
   this.deleteLeaderButton.Name = "deleteLeaderButton";
   this.deleteLeaderButton.UseVisualStyleBackColor = true;
   this.deleteLeaderButton.Click += new System.EventHandler(this.deleteLeaderButton_Click);
   // 
   // addLeaderButton
   // 
   this.addLeaderButton.AccessibleDescription = null;
   this.addLeaderButton.AccessibleName = null;
   resources.ApplyResources(this.addLeaderButton, "addLeaderButton");
   this.addLeaderButton.BackgroundImage = null;
   this.addLeaderButton.Font = null;
   this.addLeaderButton.Name = "addLeaderButton";
   this.addLeaderButton.UseVisualStyleBackColor = true;
   this.addLeaderButton.Click += new System.EventHandler(this.addLeaderButton_Click);
   // 
   // label3
   // 
   label3.AccessibleDescription = null;
   label3.AccessibleName = null;
   resources.ApplyResources(label3, "label3");
   label3.Font = null;
   label3.Name = "label3";
   // 
   // label2
   // 
   label2.AccessibleDescription = null;
   label2.AccessibleName = null;
   resources.ApplyResources(label2, "label2");
   label2.Font = null;
   label2.Name = "label2";
   // 
   // trailerPreview
   // 
   this.trailerPreview.AccessibleDescription = null;
   this.trailerPreview.AccessibleName = null;
   resources.ApplyResources(this.trailerPreview, "trailerPreview");
   this.trailerPreview.BackColor = System.Drawing.Color.White;
   this.trailerPreview.BackgroundImage = null;
   this.trailerPreview.ErrorImage = ResourceWizard.ThumbnailLoadingHS;
   this.trailerPreview.Font = null;
   this.trailerPreview.ImageLocation = null;
   this.trailerPreview.Name = "trailerPreview";
   this.trailerPreview.TabStop = false;
   // 
   // leaderPreview
   // 
   this.leaderPreview.AccessibleDescription = null;
   this.leaderPreview.AccessibleName = null;
   resources.ApplyResources(this.leaderPreview, "leaderPreview");
   this.leaderPreview.BackColor = System.Drawing.Color.White;
   this.leaderPreview.BackgroundImage = null;
   this.leaderPreview.Font = null;
   this.leaderPreview.ImageLocation = null;
   this.leaderPreview.Name = "leaderPreview";
   this.leaderPreview.TabStop = false;
   // 
   // pictureLeader
   // 
   this.pictureLeader.AccessibleDescription = null;
   this.pictureLeader.AccessibleName = null;
   resources.ApplyResources(this.pictureLeader, "pictureLeader");
   this.pictureLeader.BackgroundImage = null;
   this.pictureLeader.Font = null;
   this.pictureLeader.Image = ResourceWizard.General_Graphic_Left;
   this.pictureLeader.ImageLocation = null;
   this.pictureLeader.InitialImage = null;
   this.pictureLeader.Name = "pictureLeader";
   this.pictureLeader.TabStop = false;
   this.pictureLeader.Click += new System.EventHandler(this.pictureLeader_Click);
   // 
   // pictureTrailer
   // 
   this.pictureTrailer.AccessibleDescription = null;
   this.pictureTrailer.AccessibleName = null;
   resources.ApplyResources(this.pictureTrailer, "pictureTrailer");
   this.pictureTrailer.BackgroundImage = null;
   this.pictureTrailer.Font = null;
   this.pictureTrailer.Image = ResourceWizard.General_Graphic_Right;
   this.pictureTrailer.ImageLocation = null;
   this.pictureTrailer.InitialImage = null;
   this.pictureTrailer.Name = "pictureTrailer";
   this.pictureTrailer.TabStop = false;
   this.pictureTrailer.Click += new System.EventHandler(this.pictureTrailer_Click);
   // 
   // WizardItem_GraphicsPage
   // 
   this.AccessibleDescription = null;
   this.AccessibleName = null;
   resources.ApplyResources(this, "$this");
   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
   this.BackgroundImage = null;
   this.Controls.Add(groupBox1);
   this.Font = null;
   this.Name = "WizardItem_GraphicsPage";
   groupBox1.ResumeLayout(false);
   groupBox1.PerformLayout();
   ((System.ComponentModel.ISupportInitialize)(this.trailerPreview)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.leaderPreview)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.pictureLeader)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.pictureTrailer)).EndInit();
   this.ResumeLayout(false);
  }

  private System.Windows.Forms.PictureBox leaderPreview;
  private System.Windows.Forms.PictureBox trailerPreview;
  private System.Windows.Forms.PictureBox pictureLeader;
  private System.Windows.Forms.PictureBox pictureTrailer;
  private System.Windows.Forms.Button addLeaderButton;
  private System.Windows.Forms.Button deleteTrailerButton;
  private System.Windows.Forms.Button addTrailerButton;
  private System.Windows.Forms.Button deleteLeaderButton;
 }
}
