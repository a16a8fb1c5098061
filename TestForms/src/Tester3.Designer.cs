using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TestForms
{
    partial class Tester3
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The timers stop with the form.
            if (disposing)
            {
                paintTimer.Dispose();
                _physicsTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.HeatEmiter_checkBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(646, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(646, 41);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // HeatEmiter_checkBox
            // 
            this.HeatEmiter_checkBox.AutoSize = true;
            this.HeatEmiter_checkBox.Location = new System.Drawing.Point(636, 99);
            this.HeatEmiter_checkBox.Name = "HeatEmiter_checkBox";
            this.HeatEmiter_checkBox.Size = new System.Drawing.Size(81, 17);
            this.HeatEmiter_checkBox.TabIndex = 2;
            this.HeatEmiter_checkBox.Text = "Heat Emiter";
            this.HeatEmiter_checkBox.UseVisualStyleBackColor = true;
            this.HeatEmiter_checkBox.CheckedChanged += new System.EventHandler(this.HeatEmiter_checkBox_CheckedChanged);
            // 
            // Tester3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(733, 582);
            this.Controls.Add(this.HeatEmiter_checkBox);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "Tester3";
            this.Text = "Tester3";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private CheckBox HeatEmiter_checkBox;
    }
}
