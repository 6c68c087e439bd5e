namespace P1Simulator
{
    partial class FrmP1PortSimulator
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                P1serialPort.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmP1PortSimulator));
            this.btnStartSimulation = new System.Windows.Forms.Button();
            this.cmbComPort = new System.Windows.Forms.ComboBox();
            this.SendTelegramTimer = new System.Windows.Forms.Timer(this.components);
            this.txtPower = new System.Windows.Forms.TextBox();
            this.lblConsumption = new System.Windows.Forms.Label();
            this.btnConsumption = new System.Windows.Forms.Button();
            this.btnInjection = new System.Windows.Forms.Button();
            this.lblInjection = new System.Windows.Forms.Label();
            this.lblCountC1 = new System.Windows.Forms.Label();
            this.lblCountC2 = new System.Windows.Forms.Label();
            this.lblCountI1 = new System.Windows.Forms.Label();
            this.lblCountI2 = new System.Windows.Forms.Label();
            this.gbTariff = new System.Windows.Forms.GroupBox();
            this.rbTariff2 = new System.Windows.Forms.RadioButton();
            this.rbTariff1 = new System.Windows.Forms.RadioButton();
            this.rdbTransmit = new System.Windows.Forms.RadioButton();
            this.tmrResetTx = new System.Windows.Forms.Timer(this.components);
            this.gbTariff.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStartSimulation
            // 
            this.btnStartSimulation.Location = new System.Drawing.Point(12, 41);
            this.btnStartSimulation.Name = "btnStartSimulation";
            this.btnStartSimulation.Size = new System.Drawing.Size(126, 38);
            this.btnStartSimulation.TabIndex = 0;
            this.btnStartSimulation.Text = "Start P1 Simulation";
            this.btnStartSimulation.UseVisualStyleBackColor = true;
            this.btnStartSimulation.Click += new System.EventHandler(this.btnStartSimulation_Click);
            // 
            // cmbComPort
            // 
            this.cmbComPort.FormattingEnabled = true;
            this.cmbComPort.Location = new System.Drawing.Point(12, 12);
            this.cmbComPort.Name = "cmbComPort";
            this.cmbComPort.Size = new System.Drawing.Size(121, 23);
            this.cmbComPort.TabIndex = 1;
            // 
            // SendTelegramTimer
            // 
            this.SendTelegramTimer.Tick += new System.EventHandler(this.SendTelegramTimer_Tick);
            // 
            // txtPower
            // 
            this.txtPower.Location = new System.Drawing.Point(9, 165);
            this.txtPower.Name = "txtPower";
            this.txtPower.Size = new System.Drawing.Size(100, 23);
            this.txtPower.TabIndex = 2;
            this.txtPower.Text = "0";
            // 
            // lblConsumption
            // 
            this.lblConsumption.AutoSize = true;
            this.lblConsumption.Location = new System.Drawing.Point(272, 155);
            this.lblConsumption.Name = "lblConsumption";
            this.lblConsumption.Size = new System.Drawing.Size(27, 15);
            this.lblConsumption.TabIndex = 3;
            this.lblConsumption.Text = "0 W";
            // 
            // btnConsumption
            // 
            this.btnConsumption.AllowDrop = true;
            this.btnConsumption.Location = new System.Drawing.Point(115, 151);
            this.btnConsumption.Name = "btnConsumption";
            this.btnConsumption.Size = new System.Drawing.Size(151, 23);
            this.btnConsumption.TabIndex = 4;
            this.btnConsumption.Text = "set as CONSUMPTION";
            this.btnConsumption.UseVisualStyleBackColor = true;
            this.btnConsumption.Click += new System.EventHandler(this.btnConsumption_Click);
            // 
            // btnInjection
            // 
            this.btnInjection.Location = new System.Drawing.Point(115, 180);
            this.btnInjection.Name = "btnInjection";
            this.btnInjection.Size = new System.Drawing.Size(151, 23);
            this.btnInjection.TabIndex = 5;
            this.btnInjection.Text = "set as INJECTION";
            this.btnInjection.UseVisualStyleBackColor = true;
            this.btnInjection.Click += new System.EventHandler(this.btnInjection_Click);
            // 
            // lblInjection
            // 
            this.lblInjection.AutoSize = true;
            this.lblInjection.Location = new System.Drawing.Point(272, 180);
            this.lblInjection.Name = "lblInjection";
            this.lblInjection.Size = new System.Drawing.Size(27, 15);
            this.lblInjection.TabIndex = 6;
            this.lblInjection.Text = "0 W";
            // 
            // lblCountC1
            // 
            this.lblCountC1.AutoSize = true;
            this.lblCountC1.Location = new System.Drawing.Point(181, 15);
            this.lblCountC1.Name = "lblCountC1";
            this.lblCountC1.Size = new System.Drawing.Size(95, 15);
            this.lblCountC1.TabIndex = 7;
            this.lblCountC1.Text = "Consumption T1";
            // 
            // lblCountC2
            // 
            this.lblCountC2.AutoSize = true;
            this.lblCountC2.Location = new System.Drawing.Point(181, 41);
            this.lblCountC2.Name = "lblCountC2";
            this.lblCountC2.Size = new System.Drawing.Size(95, 15);
            this.lblCountC2.TabIndex = 8;
            this.lblCountC2.Text = "Consumption T2";
            // 
            // lblCountI1
            // 
            this.lblCountI1.AutoSize = true;
            this.lblCountI1.Location = new System.Drawing.Point(180, 64);
            this.lblCountI1.Name = "lblCountI1";
            this.lblCountI1.Size = new System.Drawing.Size(68, 15);
            this.lblCountI1.TabIndex = 9;
            this.lblCountI1.Text = "Injection T1";
            // 
            // lblCountI2
            // 
            this.lblCountI2.AutoSize = true;
            this.lblCountI2.Location = new System.Drawing.Point(181, 89);
            this.lblCountI2.Name = "lblCountI2";
            this.lblCountI2.Size = new System.Drawing.Size(68, 15);
            this.lblCountI2.TabIndex = 10;
            this.lblCountI2.Text = "Injection T2";
            // 
            // gbTariff
            // 
            this.gbTariff.Controls.Add(this.rbTariff2);
            this.gbTariff.Controls.Add(this.rbTariff1);
            this.gbTariff.Location = new System.Drawing.Point(9, 235);
            this.gbTariff.Name = "gbTariff";
            this.gbTariff.Size = new System.Drawing.Size(200, 83);
            this.gbTariff.TabIndex = 11;
            this.gbTariff.TabStop = false;
            this.gbTariff.Text = "Tariff Selection";
            // 
            // rbTariff2
            // 
            this.rbTariff2.AutoSize = true;
            this.rbTariff2.Location = new System.Drawing.Point(6, 47);
            this.rbTariff2.Name = "rbTariff2";
            this.rbTariff2.Size = new System.Drawing.Size(120, 19);
            this.rbTariff2.TabIndex = 1;
            this.rbTariff2.Text = "Tariff 2 (BE: nacht)";
            this.rbTariff2.UseVisualStyleBackColor = true;
            // 
            // rbTariff1
            // 
            this.rbTariff1.AutoSize = true;
            this.rbTariff1.Checked = true;
            this.rbTariff1.Location = new System.Drawing.Point(6, 22);
            this.rbTariff1.Name = "rbTariff1";
            this.rbTariff1.Size = new System.Drawing.Size(110, 19);
            this.rbTariff1.TabIndex = 0;
            this.rbTariff1.TabStop = true;
            this.rbTariff1.Text = "Tariff 1 (BE: dag)";
            this.rbTariff1.UseVisualStyleBackColor = true;
            this.rbTariff1.CheckedChanged += new System.EventHandler(this.rbTariff1_CheckedChanged);
            // 
            // rdbTransmit
            // 
            this.rdbTransmit.AutoSize = true;
            this.rdbTransmit.Enabled = false;
            this.rdbTransmit.ForeColor = System.Drawing.Color.Black;
            this.rdbTransmit.Location = new System.Drawing.Point(352, 299);
            this.rdbTransmit.Name = "rdbTransmit";
            this.rdbTransmit.Size = new System.Drawing.Size(36, 19);
            this.rdbTransmit.TabIndex = 12;
            this.rdbTransmit.Text = "Tx";
            this.rdbTransmit.UseVisualStyleBackColor = true;
            // 
            // tmrResetTx
            // 
            this.tmrResetTx.Interval = 500;
            this.tmrResetTx.Tick += new System.EventHandler(this.tmrResetTx_Tick);
            // 
            // FrmP1PortSimulator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ClientSize = new System.Drawing.Size(396, 333);
            this.Controls.Add(this.rdbTransmit);
            this.Controls.Add(this.gbTariff);
            this.Controls.Add(this.lblCountI2);
            this.Controls.Add(this.lblCountI1);
            this.Controls.Add(this.lblCountC2);
            this.Controls.Add(this.lblCountC1);
            this.Controls.Add(this.lblInjection);
            this.Controls.Add(this.btnInjection);
            this.Controls.Add(this.btnConsumption);
            this.Controls.Add(this.lblConsumption);
            this.Controls.Add(this.txtPower);
            this.Controls.Add(this.cmbComPort);
            this.Controls.Add(this.btnStartSimulation);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmP1PortSimulator";
            this.Text = "P1 Port Simulator";
            this.gbTariff.ResumeLayout(false);
            this.gbTariff.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnStartSimulation;
        private System.Windows.Forms.ComboBox cmbComPort;
        private System.Windows.Forms.Timer SendTelegramTimer;
        private System.Windows.Forms.TextBox txtPower;
        private System.Windows.Forms.Label lblConsumption;
        private System.Windows.Forms.Button btnConsumption;
        private System.Windows.Forms.Button btnInjection;
        private System.Windows.Forms.Label lblInjection;
        private System.Windows.Forms.Label lblCountC1;
        private System.Windows.Forms.Label lblCountC2;
        private System.Windows.Forms.Label lblCountI1;
        private System.Windows.Forms.Label lblCountI2;
        private System.Windows.Forms.GroupBox gbTariff;
        private System.Windows.Forms.RadioButton rbTariff2;
        private System.Windows.Forms.RadioButton rbTariff1;
        private System.Windows.Forms.RadioButton rdbTransmit;
        private System.Windows.Forms.Timer tmrResetTx;
    }
}
