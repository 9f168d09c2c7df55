namespace ControlLibrary
{
    partial class CountdownPanel
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zasoby zarządzane powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel panel;
            System.Windows.Forms.Timer timer;
            this.title = new System.Windows.Forms.TextBox();
            this.display = new System.Windows.Forms.Label();
            this.redSignal = new ControlLibrary.TrafficSignal();
            this.yellowSignal = new ControlLibrary.TrafficSignal();
            this.greenSignal = new ControlLibrary.TrafficSignal();
            panel = new System.Windows.Forms.Panel();
            timer = new System.Windows.Forms.Timer(this.components);
            panel.SuspendLayout();
            this.SuspendLayout();
            panel.BackColor = System.Drawing.Color.Black;
            panel.Controls.Add(this.redSignal);
            panel.Controls.Add(this.yellowSignal);
            panel.Controls.Add(this.greenSignal);
            panel.Location = new System.Drawing.Point(2, 24);
            panel.Name = "panel";
            panel.Size = new System.Drawing.Size(26, 72);
            panel.TabIndex = 4;
            timer.Enabled = true;
            timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // title
            // 
            this.title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.title.Font = new System.Drawing.Font("Liberation Mono", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.title.Location = new System.Drawing.Point(1, 2);
            this.title.Name = "title";
            this.title.ReadOnly = true;
            this.title.Size = new System.Drawing.Size(138, 20);
            this.title.TabIndex = 0;
            this.title.TabStop = false;
            this.title.Text = "GS00_TR0000_TG0000";
            this.title.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // display
            // 
            this.display.BackColor = System.Drawing.Color.Transparent;
            this.display.Font = new System.Drawing.Font("Liberation Mono", 44.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.display.Location = new System.Drawing.Point(5, 26);
            this.display.Name = "display";
            this.display.Size = new System.Drawing.Size(149, 74);
            this.display.TabIndex = 3;
            this.display.Text = "999";
            this.display.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // redSignal
            // 
            this.redSignal.BackColor = System.Drawing.Color.Transparent;
            this.redSignal.ForeColor = System.Drawing.Color.Red;
            this.redSignal.Location = new System.Drawing.Point(2, 2);
            this.redSignal.Name = "redSignal";
            this.redSignal.Size = new System.Drawing.Size(21, 21);
            this.redSignal.TabIndex = 1;
            // 
            // yellowSignal
            // 
            this.yellowSignal.BackColor = System.Drawing.Color.Transparent;
            this.yellowSignal.ForeColor = System.Drawing.Color.Yellow;
            this.yellowSignal.Location = new System.Drawing.Point(2, 25);
            this.yellowSignal.Name = "yellowSignal";
            this.yellowSignal.Size = new System.Drawing.Size(21, 21);
            this.yellowSignal.TabIndex = 2;
            // 
            // greenSignal
            // 
            this.greenSignal.BackColor = System.Drawing.Color.Transparent;
            this.greenSignal.ForeColor = System.Drawing.Color.Green;
            this.greenSignal.Location = new System.Drawing.Point(2, 48);
            this.greenSignal.Name = "greenSignal";
            this.greenSignal.Size = new System.Drawing.Size(21, 21);
            this.greenSignal.TabIndex = 3;
            // 
            // CountdownPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(panel);
            this.Controls.Add(this.display);
            this.Controls.Add(this.title);
            this.Name = "CountdownPanel";
            this.Size = new System.Drawing.Size(142, 100);
            panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox title;
        private System.Windows.Forms.Label display;
        private TrafficSignal redSignal;
        private TrafficSignal yellowSignal;
        private TrafficSignal greenSignal;
    }
}
