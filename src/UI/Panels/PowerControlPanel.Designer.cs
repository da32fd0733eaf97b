namespace LANRONIX.UI.Panels {
    internal partial class PowerControlPanel {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerControlPanel));
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelActivePower = new System.Windows.Forms.Label();
            this.labelApparentPowerLabel = new System.Windows.Forms.Label();
            this.labelActivePowerLabel = new System.Windows.Forms.Label();
            this.labelApparentPowerValue = new System.Windows.Forms.Label();
            this.labelApparentPowerUnit = new System.Windows.Forms.Label();
            this.labelActivePowerUnit = new System.Windows.Forms.Label();
            this.labelActivePowerValue = new System.Windows.Forms.Label();
            this.labelReactivePowerModeValue = new System.Windows.Forms.Label();
            this.labelApparentPower = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelReactivePowerMode = new System.Windows.Forms.Label();
            this.buttonPf = new System.Windows.Forms.Button();
            this.buttonFixedReactivePower = new System.Windows.Forms.Button();
            this.buttonOnlineActiveAndReactivePower = new System.Windows.Forms.Button();
            this.buttonFixedActivePower = new System.Windows.Forms.Button();
            this.buttonPu = new System.Windows.Forms.Button();
            this.buttonLvrtHvrt = new System.Windows.Forms.Button();
            this.buttonStartUpRampTime = new System.Windows.Forms.Button();
            this.labelStartUpRampTimeValue = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonSettlingTimeExtReactivePowerControl = new System.Windows.Forms.Button();
            this.labelReactivePowerFallbackModeValue = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonFixedReactivePowerFallback = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelOnlineActiveAndReactivePowerValue = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.buttonReactivePowerFallbackStrategyAndTimeout = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.labelReactivePowerFallbackTimeoutValue = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.btnRoCoF = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            // 
            // labelActivePower
            // 
            resources.ApplyResources(this.labelActivePower, "labelActivePower");
            this.labelActivePower.Name = "labelActivePower";
            // 
            // labelApparentPowerLabel
            // 
            resources.ApplyResources(this.labelApparentPowerLabel, "labelApparentPowerLabel");
            this.labelApparentPowerLabel.Name = "labelApparentPowerLabel";
            // 
            // labelActivePowerLabel
            // 
            resources.ApplyResources(this.labelActivePowerLabel, "labelActivePowerLabel");
            this.labelActivePowerLabel.Name = "labelActivePowerLabel";
            // 
            // labelApparentPowerValue
            // 
            resources.ApplyResources(this.labelApparentPowerValue, "labelApparentPowerValue");
            this.labelApparentPowerValue.Name = "labelApparentPowerValue";
            // 
            // labelApparentPowerUnit
            // 
            resources.ApplyResources(this.labelApparentPowerUnit, "labelApparentPowerUnit");
            this.labelApparentPowerUnit.Name = "labelApparentPowerUnit";
            // 
            // labelActivePowerUnit
            // 
            resources.ApplyResources(this.labelActivePowerUnit, "labelActivePowerUnit");
            this.labelActivePowerUnit.Name = "labelActivePowerUnit";
            // 
            // labelActivePowerValue
            // 
            resources.ApplyResources(this.labelActivePowerValue, "labelActivePowerValue");
            this.labelActivePowerValue.Name = "labelActivePowerValue";
            // 
            // labelReactivePowerModeValue
            // 
            resources.ApplyResources(this.labelReactivePowerModeValue, "labelReactivePowerModeValue");
            this.labelReactivePowerModeValue.Name = "labelReactivePowerModeValue";
            // 
            // labelApparentPower
            // 
            resources.ApplyResources(this.labelApparentPower, "labelApparentPower");
            this.labelApparentPower.Name = "labelApparentPower";
            // 
            // labelInfo
            // 
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.Name = "labelInfo";
            // 
            // labelReactivePowerMode
            // 
            resources.ApplyResources(this.labelReactivePowerMode, "labelReactivePowerMode");
            this.labelReactivePowerMode.Name = "labelReactivePowerMode";
            // 
            // buttonPf
            // 
            this.buttonPf.Image = global::LANRONIX.Properties.Resources.Edit;
            resources.ApplyResources(this.buttonPf, "buttonPf");
            this.buttonPf.Name = "buttonPf";
            this.buttonPf.UseVisualStyleBackColor = true;
            this.buttonPf.Click += new System.EventHandler(this.ButtonPfClick);
            // 
            // buttonFixedReactivePower
            // 
            this.buttonFixedReactivePower.Image = global::LANRONIX.Properties.Resources.Edit;
            resources.ApplyResources(this.buttonFixedReactivePower, "buttonFixedReactivePower");
            this.buttonFixedReactivePower.Name = "buttonFixedReactivePower";
            this.buttonFixedReactivePower.UseVisualStyleBackColor = true;
            this.buttonFixedReactivePower.Click += new System.EventHandler(this.ButtonFixedReactivePowerClick);
            // 
            // buttonOnlineActiveAndReactivePower
            // 
            this.buttonOnlineActiveAndReactivePower.Image = global::LANRONIX.Properties.Resources.Edit;
            resources.ApplyResources(this.buttonOnlineActiveAndReactivePower, "buttonOnlineActiveAndReactivePower");
            this.buttonOnlineActiveAndReactivePower.Name = "buttonOnlineActiveAndReactivePower";
            this.buttonOnlineActiveAndReactivePower.UseVisualStyleBackColor = true;
            this.buttonOnlineActiveAndReactivePower.Click += new System.EventHandler(this.ButtonOnlineActiveAndReactivePowerClick);
            // 
            // buttonFixedActivePower
            // 
            this.buttonFixedActivePower.Image = global::LANRONIX.Properties.Resources.Edit;
            resources.ApplyResources(this.buttonFixedActivePower, "buttonFixedActivePower");
            this.buttonFixedActivePower.Name = "buttonFixedActivePower";
            this.buttonFixedActivePower.UseVisualStyleBackColor = true;
            this.buttonFixedActivePower.Click += new System.EventHandler(this.ButtonFixedActiveOrApparentPowerClick);
            // 
            // buttonPu
            // 
            this.buttonPu.Image = global::LANRONIX.Properties.Resources.Edit;
            resources.ApplyResources(this.buttonPu, "buttonPu");
            this.buttonPu.Name = "buttonPu";
            this.buttonPu.UseVisualStyleBackColor = true;
            this.buttonPu.Click += new System.EventHandler(this.ButtonPuClick);
            // 
            // buttonLvrtHvrt
            // 
            this.buttonLvrtHvrt.Image = global::LANRONIX.Properties.Resources.Edit;
            resources.ApplyResources(this.buttonLvrtHvrt, "buttonLvrtHvrt");
            this.buttonLvrtHvrt.Name = "buttonLvrtHvrt";
            this.buttonLvrtHvrt.UseVisualStyleBackColor = true;
            this.buttonLvrtHvrt.Click += new System.EventHandler(this.ButtonLvrtHvrtClick);
            // 
            // buttonStartUpRampTime
            // 
            this.buttonStartUpRampTime.Image = global::LANRONIX.Properties.Resources.Edit;
            resources.ApplyResources(this.buttonStartUpRampTime, "buttonStartUpRampTime");
            this.buttonStartUpRampTime.Name = "buttonStartUpRampTime";
            this.buttonStartUpRampTime.UseVisualStyleBackColor = true;
            this.buttonStartUpRampTime.Click += new System.EventHandler(this.ButtonStartUpRampClick);
            // 
            // labelStartUpRampTimeValue
            // 
            resources.ApplyResources(this.labelStartUpRampTimeValue, "labelStartUpRampTimeValue");
            this.labelStartUpRampTimeValue.Name = "labelStartUpRampTimeValue";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // buttonSettlingTimeExtReactivePowerControl
            // 
            this.buttonSettlingTimeExtReactivePowerControl.Image = global::LANRONIX.Properties.Resources.Edit;
            resources.ApplyResources(this.buttonSettlingTimeExtReactivePowerControl, "buttonSettlingTimeExtReactivePowerControl");
            this.buttonSettlingTimeExtReactivePowerControl.Name = "buttonSettlingTimeExtReactivePowerControl";
            this.buttonSettlingTimeExtReactivePowerControl.UseVisualStyleBackColor = true;
            this.buttonSettlingTimeExtReactivePowerControl.Click += new System.EventHandler(this.ButtonSettlingTimeForExtReactivePowerControlFormClick);
            // 
            // labelReactivePowerFallbackModeValue
            // 
            resources.ApplyResources(this.labelReactivePowerFallbackModeValue, "labelReactivePowerFallbackModeValue");
            this.labelReactivePowerFallbackModeValue.Name = "labelReactivePowerFallbackModeValue";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // buttonFixedReactivePowerFallback
            // 
            this.buttonFixedReactivePowerFallback.Image = global::LANRONIX.Properties.Resources.Edit;
            resources.ApplyResources(this.buttonFixedReactivePowerFallback, "buttonFixedReactivePowerFallback");
            this.buttonFixedReactivePowerFallback.Name = "buttonFixedReactivePowerFallback";
            this.buttonFixedReactivePowerFallback.UseVisualStyleBackColor = true;
            this.buttonFixedReactivePowerFallback.Click += new System.EventHandler(this.buttonFixedReactivePowerFallback_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // labelOnlineActiveAndReactivePowerValue
            // 
            resources.ApplyResources(this.labelOnlineActiveAndReactivePowerValue, "labelOnlineActiveAndReactivePowerValue");
            this.labelOnlineActiveAndReactivePowerValue.Name = "labelOnlineActiveAndReactivePowerValue";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // buttonReactivePowerFallbackStrategyAndTimeout
            // 
            this.buttonReactivePowerFallbackStrategyAndTimeout.Image = global::LANRONIX.Properties.Resources.Edit;
            resources.ApplyResources(this.buttonReactivePowerFallbackStrategyAndTimeout, "buttonReactivePowerFallbackStrategyAndTimeout");
            this.buttonReactivePowerFallbackStrategyAndTimeout.Name = "buttonReactivePowerFallbackStrategyAndTimeout";
            this.buttonReactivePowerFallbackStrategyAndTimeout.UseVisualStyleBackColor = true;
            this.buttonReactivePowerFallbackStrategyAndTimeout.Click += new System.EventHandler(this.buttonReactivePowerFallbackStrategyAndTimeout_Click);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // labelReactivePowerFallbackTimeoutValue
            // 
            resources.ApplyResources(this.labelReactivePowerFallbackTimeoutValue, "labelReactivePowerFallbackTimeoutValue");
            this.labelReactivePowerFallbackTimeoutValue.Name = "labelReactivePowerFallbackTimeoutValue";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // btnRoCoF
            // 
            this.btnRoCoF.Image = global::LANRONIX.Properties.Resources.Edit;
            resources.ApplyResources(this.btnRoCoF, "btnRoCoF");
            this.btnRoCoF.Name = "btnRoCoF";
            this.btnRoCoF.UseVisualStyleBackColor = true;
            this.btnRoCoF.Click += new System.EventHandler(this.btnRoCoF_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnRoCoF);
            this.Controls.Add(this.labelReactivePowerFallbackTimeoutValue);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.buttonReactivePowerFallbackStrategyAndTimeout);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.labelOnlineActiveAndReactivePowerValue);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonFixedReactivePowerFallback);
            this.Controls.Add(this.labelReactivePowerFallbackModeValue);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonSettlingTimeExtReactivePowerControl);
            this.Controls.Add(this.buttonStartUpRampTime);
            this.Controls.Add(this.labelStartUpRampTimeValue);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonLvrtHvrt);
            this.Controls.Add(this.buttonPu);
            this.Controls.Add(this.buttonPf);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonFixedReactivePower);
            this.Controls.Add(this.buttonFixedActivePower);
            this.Controls.Add(this.labelReactivePowerModeValue);
            this.Controls.Add(this.labelActivePowerValue);
            this.Controls.Add(this.labelApparentPowerValue);
            this.Controls.Add(this.labelActivePower);
            this.Controls.Add(this.labelReactivePowerMode);
            this.Controls.Add(this.labelActivePowerLabel);
            this.Controls.Add(this.labelActivePowerUnit);
            this.Controls.Add(this.labelApparentPowerUnit);
            this.Controls.Add(this.labelApparentPowerLabel);
            this.Controls.Add(this.labelApparentPower);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonOnlineActiveAndReactivePower);
            this.Name = "PowerControlPanel";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelActivePower;
        private System.Windows.Forms.Label labelApparentPowerLabel;
        private System.Windows.Forms.Label labelActivePowerLabel;
        private System.Windows.Forms.Label labelApparentPowerValue;
        private System.Windows.Forms.Label labelApparentPowerUnit;
        private System.Windows.Forms.Label labelActivePowerUnit;
        private System.Windows.Forms.Label labelActivePowerValue;
        private System.Windows.Forms.Label labelReactivePowerModeValue;
        private System.Windows.Forms.Button buttonFixedReactivePower;
        private System.Windows.Forms.Button buttonOnlineActiveAndReactivePower;
        private System.Windows.Forms.Label labelApparentPower;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Label labelReactivePowerMode;
        private System.Windows.Forms.Button buttonPf;
        private System.Windows.Forms.Button buttonFixedActivePower;
        private System.Windows.Forms.Button buttonPu;
        private System.Windows.Forms.Button buttonLvrtHvrt;
        private System.Windows.Forms.Button buttonStartUpRampTime;
        private System.Windows.Forms.Label labelStartUpRampTimeValue;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonSettlingTimeExtReactivePowerControl;
        private System.Windows.Forms.Label labelReactivePowerFallbackModeValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonFixedReactivePowerFallback;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelOnlineActiveAndReactivePowerValue;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button buttonReactivePowerFallbackStrategyAndTimeout;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label labelReactivePowerFallbackTimeoutValue;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnRoCoF;
        private System.Windows.Forms.Label label1;
    }
}
