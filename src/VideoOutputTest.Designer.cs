namespace ControlLibrary
{
    partial class VideoOutputTest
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

        #region Kod wygenerowany przez projektanta składników

        /// <summary> 
        /// Metoda wymagana przez Projektanta - nie należy modyfikować 
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxActive = new System.Windows.Forms.CheckBox();
            this.checkBoxPresent = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxActive
            // 
            this.checkBoxActive.AutoSize = true;
            this.checkBoxActive.Location = new System.Drawing.Point(3, 3);
            this.checkBoxActive.Name = "checkBoxActive";
            this.checkBoxActive.Size = new System.Drawing.Size(40, 17);
            this.checkBoxActive.TabIndex = 0;
            this.checkBoxActive.Text = "XX";
            this.checkBoxActive.UseVisualStyleBackColor = true;
            this.checkBoxActive.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // checkBoxPresent
            // 
            this.checkBoxPresent.AutoSize = true;
            this.checkBoxPresent.Enabled = false;
            this.checkBoxPresent.Location = new System.Drawing.Point(49, 3);
            this.checkBoxPresent.Name = "checkBoxPresent";
            this.checkBoxPresent.Size = new System.Drawing.Size(75, 17);
            this.checkBoxPresent.TabIndex = 1;
            this.checkBoxPresent.Text = "Obecność";
            this.checkBoxPresent.UseVisualStyleBackColor = true;
            // 
            // VideoOutputTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxPresent);
            this.Controls.Add(this.checkBoxActive);
            this.Name = "VideoOutputTest";
            this.Size = new System.Drawing.Size(141, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxActive;
        private System.Windows.Forms.CheckBox checkBoxPresent;
    }
}
