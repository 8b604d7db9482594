using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

namespace SpingDar
{
    partial class Plot
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        Pen penBlack = new System.Drawing.Pen(System.Drawing.Color.Black, 2);

        Font font = new System.Drawing.Font("Arial", 40);



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Plot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 762);
            this.Name = "Plot";
            this.Text = "Plot";
            this.ResumeLayout(false);

        }

        #endregion
    }

    public partial class Plot : Form
    {

        public Plot()
        {
            InitializeComponent();
        }



        protected override void OnPaint(PaintEventArgs e)
        {
            int x = 250;
            int y = 250;

            Graphics g = e.Graphics;

            SetScale(g);


            g.DrawLine(penBlack, 0, -300, 0, 300);
            g.DrawLine(penBlack, -300, 0, 300, 0);
            g.DrawString("0,0", this.Font, Brushes.Green, 0, 0);
            g.DrawString("75,75", this.Font, Brushes.Black, x, y);
            g.DrawString("-75,-75", this.Font, Brushes.Black, -x, -y);
            g.DrawString("-75,75", this.Font, Brushes.Black, -x, y);
            g.DrawString("75,-75", this.Font, Brushes.Black, x, -y);


            g.DrawLine(Pens.Yellow, 0, 0, x, y);
            g.DrawLine(Pens.Blue, 0, 0, -x, -y);
            g.DrawLine(Pens.Red, 0, 0, -x, y);
            g.DrawLine(Pens.Green, 0, 0, x, -y);

            base.OnPaint(e);

        }


        void SetScale(Graphics g)
        {
            if (Width == 0 || Height == 0)
                return;

           
            g.TranslateTransform(Width / 2, Height / 2);
        }
    }
}
