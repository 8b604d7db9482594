using System;
using System.ComponentModel;
using System.Globalization;
using System.IO.Ports;

using System.Windows.Forms;
using System.Drawing;

namespace SpingDar
{
    public class SpingDar : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnDelegate;

        Pen penBlack = new Pen(Color.Black, 2);
        Pen penGreen = new Pen(Color.Green, 1);
        Pen penWhite = new Pen(Color.White, 4);
        Pen penYellow = new Pen(Color.Yellow, 1);
        Font font = new System.Drawing.Font("Arial", 40);

        SerialPort port = new SerialPort();

        private float fudge;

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
            if (disposing)
                port.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
  

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDelegate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnDelegate
            // 
            this.btnDelegate.Location = new System.Drawing.Point(12, 12);
            this.btnDelegate.Name = "btnDelegate";
            this.btnDelegate.Size = new System.Drawing.Size(75, 23);
            this.btnDelegate.TabIndex = 0;
            this.btnDelegate.Text = "Delegate";
            this.btnDelegate.UseVisualStyleBackColor = true;
            this.btnDelegate.Click += new System.EventHandler(this.btnDelegate_Click);
            // 
            // SpingDar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 762);
            this.Name = "SpingDar";
            this.Text = "SpingDar";
            this.Controls.Add(this.btnDelegate);
            this.Load += new System.EventHandler(this.SpingDar_Load);
            this.ResumeLayout(false);
        }

        #endregion

        public SpingDar()
        {
            InitializeComponent();
        }



        void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {

            // Convert incoming string to an angle and distance and compute a point on the circle.
            //-----------------------------------------------------------------

            fudge = 100;

            Graphics g = CreateGraphics(); // Object for drawing.

            SetScale(g);

                // We want to center our circle vertically and horizontally, but we have to specify a bounding rectangle with a 
                // location of it's top left corner.  This location must account for the size of the 
                // circle.
                //---------------------------------------------------------------------------------------
                PointF loc = new PointF(-(Width - fudge) / 2, -(Height - fudge) / 2);

                // The size of the bounding rectangle is the window size minus the margin (fudge).

            SizeF size = new SizeF(Width - fudge, Height - fudge);

                // We now create the rectangle by using the PointF and SizeF objects.
            RectangleF dimns = new RectangleF(loc, size);

                // Now create the circles background:
                //-------------------------------
            g.FillEllipse(Brushes.Black, dimns);
            g.DrawLine(penGreen, 0, -(0.5f * Height - 0.5f * fudge), 0, 0.5f * Height - 0.5f * fudge);
            g.DrawLine(penGreen, -(0.5f * Width - 0.5f * fudge), 0, 0.5f * Width - 0.5f * fudge, 0);
            g.FillEllipse(Brushes.Green, -10, -10, 20, 20);
            g.DrawEllipse(penGreen, -100, -100, 200, 200);
            g.DrawEllipse(penGreen, -200, -200, 400, 400);
            g.DrawEllipse(penGreen, -300, -300, 600, 600);

            float outX = 0.5f * Width - 200;
            float outY = 0.5f * Height - 200;
            g.DrawString("-x, -y", this.Font, Brushes.White, -outX, -outY);
            g.DrawString("x, -y", this.Font, Brushes.White, outX, -outY);
            g.DrawString("x, y", this.Font, Brushes.White, outX, outY);
            g.DrawString("-x, y", this.Font, Brushes.White, -outX, outY);

            // Now create our vector, which is whatever theta is
            //----------------------------------------------

            string message = port.ReadLine();
            int Apos = message.IndexOf("A", 0);
            String pulseStr = message.Substring(Apos + 1);
            String distanceStr = Apos > 0 ? message.Substring(1, Apos - 1) : "";
            float distance, pulse;
            if (!float.TryParse(distanceStr, NumberStyles.Float, CultureInfo.InvariantCulture, out distance)
                || !float.TryParse(pulseStr, NumberStyles.Float, CultureInfo.InvariantCulture, out pulse))
            {
                g.Dispose(); // A line that is no reading draws no vector.
                return;
            }
            float theta = ofMap(pulse, 500, 2500, 0, 180);
            float radius = ofMap(distance, 1, 2000, 0, 0.5f * ClientRectangle.Height);
            int angle = (int)theta;
            int length = (int)radius;
            var x = GetCos(angle + 180) * length;
            var y = GetSin(angle + 180) * length;

            g.DrawLine(penYellow, 0, 0, (int)x, (int)y);
            g.DrawEllipse(penWhite, x, y, 1, 1);
            g.Dispose();
        }

        static float GetSin(float degAngle)
        {
            return (float)Math.Sin((Math.PI * degAngle / 180.0));
        }

        static float GetCos(float degAngle)
        {
            return (float)Math.Cos((Math.PI * degAngle / 180.0));
        }

        void SetScale(Graphics g)
        {
            if (Width == 0 || Height == 0)
                return;

            g.TranslateTransform(Width / 2, Height / 2);
        }

        // Description: Maps value between ranges.
        //-----------------------------------------
        float ofMap(float value, float inputMin, float inputMax, float outputMin, float outputMax)
        {
            return (value - inputMin) / (inputMax - inputMin) * (outputMax - outputMin) + outputMin;
        }

        void commSetup()
        {
            port = new SerialPort("COM10");
            port.Parity = Parity.None;
            port.BaudRate = 9600;
            port.StopBits = StopBits.Two;
            port.DataBits = 8;
            port.NewLine = "\r";

            port.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived);

            port.Open();

        }

   



        //----------------------------------------------
        // button with delegate click:
        //----------------------------------------------
        private void btnDelegate_Click(object sender, EventArgs e)
        {
            MessageBox.Show("huh?");
        }

        //----------------

        private void SpingDar_Load(object sender, EventArgs e)
        {
            commSetup();
        }
    }

}
