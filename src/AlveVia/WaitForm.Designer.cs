using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Norvavan.Tools;

namespace AlveVia
{
    public class WaitForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Timer timer1;
        public WaitForm()
        {
            InitializeComponent();
            Language lang = Language.getInstance();
            this.Text = lang.RM.GetString("connectionStatusInfo4", lang.Culture);
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            this.Refresh();
        }

        private void WaitForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Stop();
        }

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
            this.components = new System.ComponentModel.Container();
            this.timer1 = new Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // WaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 0);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "WaitForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cihaza bağlantı sağlanmaya çalışıyor. Lütfen bekleyiniz...";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WaitForm_FormClosed);
            this.ResumeLayout(false);

        }
    }
}
