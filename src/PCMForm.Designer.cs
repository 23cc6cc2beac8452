using System.ComponentModel;

namespace FenbeVo
{
    partial class PCMForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is only present when the designer added components to it,
            // so null is expected.
            if (disposing && (components != null))
            {
                // Disposes the components held in the container. Controls added to the form are
                // disposed by base.Dispose.
                components.Dispose();
            }
            // Must run on both paths so the form's own window and child controls are released.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PCMForm));
            this.AcqDate = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2022 = new System.Windows.Forms.PictureBox();
            this.pictureBox2021 = new System.Windows.Forms.PictureBox();
            this.pictureBox2020 = new System.Windows.Forms.PictureBox();
            this.pictureBox2019 = new System.Windows.Forms.PictureBox();
            this.pictureBox2018 = new System.Windows.Forms.PictureBox();
            this.pictureBox2017 = new System.Windows.Forms.PictureBox();
            this.PCMLabel2023 = new System.Windows.Forms.Label();
            this.PCMLabel2022 = new System.Windows.Forms.Label();
            this.PCMLabel2021 = new System.Windows.Forms.Label();
            this.PCMLabel2020 = new System.Windows.Forms.Label();
            this.PCMLabel2019 = new System.Windows.Forms.Label();
            this.PCMLabel2018 = new System.Windows.Forms.Label();
            this.PCMLabel2017 = new System.Windows.Forms.Label();
            this.pcm2023CheckBox = new System.Windows.Forms.CheckBox();
            this.pcm2022CheckBox = new System.Windows.Forms.CheckBox();
            this.pcm2021CheckBox = new System.Windows.Forms.CheckBox();
            this.pcm2020CheckBox = new System.Windows.Forms.CheckBox();
            this.pcm2019CheckBox = new System.Windows.Forms.CheckBox();
            this.pcm2018CheckBox = new System.Windows.Forms.CheckBox();
            this.pcm2017CheckBox = new System.Windows.Forms.CheckBox();
            this.pictureBox2016 = new System.Windows.Forms.PictureBox();
            this.PCMLabel2016 = new System.Windows.Forms.Label();
            this.pcm2016CheckBox = new System.Windows.Forms.CheckBox();
            this.pictureBox2015 = new System.Windows.Forms.PictureBox();
            this.PCMLabel2015 = new System.Windows.Forms.Label();
            this.pcm2015CheckBox = new System.Windows.Forms.CheckBox();
            this.pictureBox2014 = new System.Windows.Forms.PictureBox();
            this.PCMLabel2014 = new System.Windows.Forms.Label();
            this.pcm2014CheckBox = new System.Windows.Forms.CheckBox();
            this.toDatePicker = new System.Windows.Forms.DateTimePicker();
            this.AcqDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2022)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2021)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2020)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2019)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2018)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2017)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2016)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2015)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2014)).BeginInit();
            this.SuspendLayout();
            // 
            // AcqDate
            // 
            this.AcqDate.Controls.Add(this.pictureBox1);
            this.AcqDate.Controls.Add(this.pictureBox2022);
            this.AcqDate.Controls.Add(this.pictureBox2021);
            this.AcqDate.Controls.Add(this.pictureBox2020);
            this.AcqDate.Controls.Add(this.pictureBox2019);
            this.AcqDate.Controls.Add(this.pictureBox2018);
            this.AcqDate.Controls.Add(this.pictureBox2017);
            this.AcqDate.Controls.Add(this.PCMLabel2023);
            this.AcqDate.Controls.Add(this.PCMLabel2022);
            this.AcqDate.Controls.Add(this.PCMLabel2021);
            this.AcqDate.Controls.Add(this.PCMLabel2020);
            this.AcqDate.Controls.Add(this.PCMLabel2019);
            this.AcqDate.Controls.Add(this.PCMLabel2018);
            this.AcqDate.Controls.Add(this.PCMLabel2017);
            this.AcqDate.Controls.Add(this.pcm2023CheckBox);
            this.AcqDate.Controls.Add(this.pcm2022CheckBox);
            this.AcqDate.Controls.Add(this.pcm2021CheckBox);
            this.AcqDate.Controls.Add(this.pcm2020CheckBox);
            this.AcqDate.Controls.Add(this.pcm2019CheckBox);
            this.AcqDate.Controls.Add(this.pcm2018CheckBox);
            this.AcqDate.Controls.Add(this.pcm2017CheckBox);
            this.AcqDate.Controls.Add(this.pictureBox2016);
            this.AcqDate.Controls.Add(this.PCMLabel2016);
            this.AcqDate.Controls.Add(this.pcm2016CheckBox);
            this.AcqDate.Controls.Add(this.pictureBox2015);
            this.AcqDate.Controls.Add(this.PCMLabel2015);
            this.AcqDate.Controls.Add(this.pcm2015CheckBox);
            this.AcqDate.Controls.Add(this.pictureBox2014);
            this.AcqDate.Controls.Add(this.PCMLabel2014);
            this.AcqDate.Controls.Add(this.pcm2014CheckBox);
            this.AcqDate.Controls.Add(this.toDatePicker);
            this.AcqDate.Location = new System.Drawing.Point(10, 12);
            this.AcqDate.Name = "AcqDate";
            this.AcqDate.Size = new System.Drawing.Size(192, 329);
            this.AcqDate.TabIndex = 2;
            this.AcqDate.TabStop = false;
            this.AcqDate.Text = "Change Monitoring (CM)";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(149, 21);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(25, 19);
            this.pictureBox1.TabIndex = 31;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2022
            // 
            this.pictureBox2022.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2022.Image")));
            this.pictureBox2022.Location = new System.Drawing.Point(147, 281);
            this.pictureBox2022.Name = "pictureBox2022";
            this.pictureBox2022.Size = new System.Drawing.Size(25, 19);
            this.pictureBox2022.TabIndex = 30;
            this.pictureBox2022.TabStop = false;
            // 
            // pictureBox2021
            // 
            this.pictureBox2021.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2021.Image")));
            this.pictureBox2021.Location = new System.Drawing.Point(146, 251);
            this.pictureBox2021.Name = "pictureBox2021";
            this.pictureBox2021.Size = new System.Drawing.Size(25, 19);
            this.pictureBox2021.TabIndex = 29;
            this.pictureBox2021.TabStop = false;
            // 
            // pictureBox2020
            // 
            this.pictureBox2020.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2020.Image")));
            this.pictureBox2020.Location = new System.Drawing.Point(148, 222);
            this.pictureBox2020.Name = "pictureBox2020";
            this.pictureBox2020.Size = new System.Drawing.Size(25, 19);
            this.pictureBox2020.TabIndex = 28;
            this.pictureBox2020.TabStop = false;
            // 
            // pictureBox2019
            // 
            this.pictureBox2019.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2019.Image")));
            this.pictureBox2019.Location = new System.Drawing.Point(148, 194);
            this.pictureBox2019.Name = "pictureBox2019";
            this.pictureBox2019.Size = new System.Drawing.Size(25, 19);
            this.pictureBox2019.TabIndex = 27;
            this.pictureBox2019.TabStop = false;
            // 
            // pictureBox2018
            // 
            this.pictureBox2018.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2018.Image")));
            this.pictureBox2018.Location = new System.Drawing.Point(145, 164);
            this.pictureBox2018.Name = "pictureBox2018";
            this.pictureBox2018.Size = new System.Drawing.Size(25, 19);
            this.pictureBox2018.TabIndex = 26;
            this.pictureBox2018.TabStop = false;
            // 
            // pictureBox2017
            // 
            this.pictureBox2017.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2017.Image")));
            this.pictureBox2017.Location = new System.Drawing.Point(148, 136);
            this.pictureBox2017.Name = "pictureBox2017";
            this.pictureBox2017.Size = new System.Drawing.Size(25, 19);
            this.pictureBox2017.TabIndex = 25;
            this.pictureBox2017.TabStop = false;
            // 
            // PCMLabel2023
            // 
            this.PCMLabel2023.AutoSize = true;
            this.PCMLabel2023.Location = new System.Drawing.Point(27, 286);
            this.PCMLabel2023.Name = "PCMLabel2023";
            this.PCMLabel2023.Size = new System.Drawing.Size(121, 13);
            this.PCMLabel2023.TabIndex = 24;
            this.PCMLabel2023.Text = "CM EO and SAR 2023";
            // 
            // PCMLabel2022
            // 
            this.PCMLabel2022.AutoSize = true;
            this.PCMLabel2022.Location = new System.Drawing.Point(27, 256);
            this.PCMLabel2022.Name = "PCMLabel2022";
            this.PCMLabel2022.Size = new System.Drawing.Size(121, 13);
            this.PCMLabel2022.TabIndex = 23;
            this.PCMLabel2022.Text = "CM EO and SAR 2022";
            // 
            // PCMLabel2021
            // 
            this.PCMLabel2021.AutoSize = true;
            this.PCMLabel2021.Location = new System.Drawing.Point(27, 227);
            this.PCMLabel2021.Name = "PCMLabel2021";
            this.PCMLabel2021.Size = new System.Drawing.Size(121, 13);
            this.PCMLabel2021.TabIndex = 22;
            this.PCMLabel2021.Text = "CM EO and SAR 2021";
            // 
            // PCMLabel2020
            // 
            this.PCMLabel2020.AutoSize = true;
            this.PCMLabel2020.Location = new System.Drawing.Point(27, 198);
            this.PCMLabel2020.Name = "PCMLabel2020";
            this.PCMLabel2020.Size = new System.Drawing.Size(121, 13);
            this.PCMLabel2020.TabIndex = 21;
            this.PCMLabel2020.Text = "CM EO and SAR 2020";
            // 
            // PCMLabel2019
            // 
            this.PCMLabel2019.AutoSize = true;
            this.PCMLabel2019.Location = new System.Drawing.Point(27, 170);
            this.PCMLabel2019.Name = "PCMLabel2019";
            this.PCMLabel2019.Size = new System.Drawing.Size(121, 13);
            this.PCMLabel2019.TabIndex = 20;
            this.PCMLabel2019.Text = "CM EO and SAR 2019";
            // 
            // PCMLabel2018
            // 
            this.PCMLabel2018.AutoSize = true;
            this.PCMLabel2018.Location = new System.Drawing.Point(27, 141);
            this.PCMLabel2018.Name = "PCMLabel2018";
            this.PCMLabel2018.Size = new System.Drawing.Size(121, 13);
            this.PCMLabel2018.TabIndex = 19;
            this.PCMLabel2018.Text = "CM EO and SAR 2018";
            // 
            // PCMLabel2017
            // 
            this.PCMLabel2017.AutoSize = true;
            this.PCMLabel2017.Location = new System.Drawing.Point(27, 112);
            this.PCMLabel2017.Name = "PCMLabel2017";
            this.PCMLabel2017.Size = new System.Drawing.Size(121, 13);
            this.PCMLabel2017.TabIndex = 18;
            this.PCMLabel2017.Text = "CM EO and SAR 2017";
            // 
            // pcm2023CheckBox
            // 
            this.pcm2023CheckBox.AutoSize = true;
            this.pcm2023CheckBox.Location = new System.Drawing.Point(6, 285);
            this.pcm2023CheckBox.Name = "pcm2023CheckBox";
            this.pcm2023CheckBox.Size = new System.Drawing.Size(15, 14);
            this.pcm2023CheckBox.TabIndex = 17;
            this.pcm2023CheckBox.UseVisualStyleBackColor = true;
            this.pcm2023CheckBox.CheckedChanged += new System.EventHandler(this.pcm2023CheckBox_CheckedChanged);
            // 
            // pcm2022CheckBox
            // 
            this.pcm2022CheckBox.AutoSize = true;
            this.pcm2022CheckBox.Location = new System.Drawing.Point(6, 256);
            this.pcm2022CheckBox.Name = "pcm2022CheckBox";
            this.pcm2022CheckBox.Size = new System.Drawing.Size(15, 14);
            this.pcm2022CheckBox.TabIndex = 16;
            this.pcm2022CheckBox.UseVisualStyleBackColor = true;
            this.pcm2022CheckBox.CheckedChanged += new System.EventHandler(this.pcm2022CheckBox_CheckedChanged);
            // 
            // pcm2021CheckBox
            // 
            this.pcm2021CheckBox.AutoSize = true;
            this.pcm2021CheckBox.Location = new System.Drawing.Point(6, 227);
            this.pcm2021CheckBox.Name = "pcm2021CheckBox";
            this.pcm2021CheckBox.Size = new System.Drawing.Size(15, 14);
            this.pcm2021CheckBox.TabIndex = 15;
            this.pcm2021CheckBox.UseVisualStyleBackColor = true;
            this.pcm2021CheckBox.CheckedChanged += new System.EventHandler(this.pcm2021CheckBox_CheckedChanged);
            // 
            // pcm2020CheckBox
            // 
            this.pcm2020CheckBox.AutoSize = true;
            this.pcm2020CheckBox.Location = new System.Drawing.Point(6, 198);
            this.pcm2020CheckBox.Name = "pcm2020CheckBox";
            this.pcm2020CheckBox.Size = new System.Drawing.Size(15, 14);
            this.pcm2020CheckBox.TabIndex = 14;
            this.pcm2020CheckBox.UseVisualStyleBackColor = true;
            this.pcm2020CheckBox.CheckedChanged += new System.EventHandler(this.pcm2020CheckBox_CheckedChanged);
            // 
            // pcm2019CheckBox
            // 
            this.pcm2019CheckBox.AutoSize = true;
            this.pcm2019CheckBox.Location = new System.Drawing.Point(6, 169);
            this.pcm2019CheckBox.Name = "pcm2019CheckBox";
            this.pcm2019CheckBox.Size = new System.Drawing.Size(15, 14);
            this.pcm2019CheckBox.TabIndex = 13;
            this.pcm2019CheckBox.UseVisualStyleBackColor = true;
            this.pcm2019CheckBox.CheckedChanged += new System.EventHandler(this.pcm2019CheckBox_CheckedChanged);
            // 
            // pcm2018CheckBox
            // 
            this.pcm2018CheckBox.AutoSize = true;
            this.pcm2018CheckBox.Location = new System.Drawing.Point(6, 140);
            this.pcm2018CheckBox.Name = "pcm2018CheckBox";
            this.pcm2018CheckBox.Size = new System.Drawing.Size(15, 14);
            this.pcm2018CheckBox.TabIndex = 12;
            this.pcm2018CheckBox.UseVisualStyleBackColor = true;
            this.pcm2018CheckBox.CheckedChanged += new System.EventHandler(this.pcm2018CheckBox_CheckedChanged);
            // 
            // pcm2017CheckBox
            // 
            this.pcm2017CheckBox.AutoSize = true;
            this.pcm2017CheckBox.Location = new System.Drawing.Point(6, 111);
            this.pcm2017CheckBox.Name = "pcm2017CheckBox";
            this.pcm2017CheckBox.Size = new System.Drawing.Size(15, 14);
            this.pcm2017CheckBox.TabIndex = 11;
            this.pcm2017CheckBox.UseVisualStyleBackColor = true;
            this.pcm2017CheckBox.CheckedChanged += new System.EventHandler(this.pcm2017CheckBox_CheckedChanged);
            // 
            // pictureBox2016
            // 
            this.pictureBox2016.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2016.Image")));
            this.pictureBox2016.Location = new System.Drawing.Point(147, 107);
            this.pictureBox2016.Name = "pictureBox2016";
            this.pictureBox2016.Size = new System.Drawing.Size(25, 19);
            this.pictureBox2016.TabIndex = 10;
            this.pictureBox2016.TabStop = false;
            // 
            // PCMLabel2016
            // 
            this.PCMLabel2016.AutoSize = true;
            this.PCMLabel2016.Location = new System.Drawing.Point(27, 83);
            this.PCMLabel2016.Name = "PCMLabel2016";
            this.PCMLabel2016.Size = new System.Drawing.Size(121, 13);
            this.PCMLabel2016.TabIndex = 9;
            this.PCMLabel2016.Text = "CM EO and SAR 2016";
            // 
            // pcm2016CheckBox
            // 
            this.pcm2016CheckBox.AutoSize = true;
            this.pcm2016CheckBox.Location = new System.Drawing.Point(6, 82);
            this.pcm2016CheckBox.Name = "pcm2016CheckBox";
            this.pcm2016CheckBox.Size = new System.Drawing.Size(15, 14);
            this.pcm2016CheckBox.TabIndex = 8;
            this.pcm2016CheckBox.UseVisualStyleBackColor = true;
            this.pcm2016CheckBox.CheckedChanged += new System.EventHandler(this.pcm2016CheckBox_CheckedChanged);
            // 
            // pictureBox2015
            // 
            this.pictureBox2015.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2015.Image")));
            this.pictureBox2015.Location = new System.Drawing.Point(148, 78);
            this.pictureBox2015.Name = "pictureBox2015";
            this.pictureBox2015.Size = new System.Drawing.Size(25, 19);
            this.pictureBox2015.TabIndex = 7;
            this.pictureBox2015.TabStop = false;
            // 
            // PCMLabel2015
            // 
            this.PCMLabel2015.AutoSize = true;
            this.PCMLabel2015.Location = new System.Drawing.Point(27, 54);
            this.PCMLabel2015.Name = "PCMLabel2015";
            this.PCMLabel2015.Size = new System.Drawing.Size(121, 13);
            this.PCMLabel2015.TabIndex = 6;
            this.PCMLabel2015.Text = "CM EO and SAR 2015";
            // 
            // pcm2015CheckBox
            // 
            this.pcm2015CheckBox.AutoSize = true;
            this.pcm2015CheckBox.Location = new System.Drawing.Point(6, 53);
            this.pcm2015CheckBox.Name = "pcm2015CheckBox";
            this.pcm2015CheckBox.Size = new System.Drawing.Size(15, 14);
            this.pcm2015CheckBox.TabIndex = 5;
            this.pcm2015CheckBox.UseVisualStyleBackColor = true;
            this.pcm2015CheckBox.CheckedChanged += new System.EventHandler(this.pcm2015CheckBox_CheckedChanged);
            // 
            // pictureBox2014
            // 
            this.pictureBox2014.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2014.Image")));
            this.pictureBox2014.Location = new System.Drawing.Point(147, 48);
            this.pictureBox2014.Name = "pictureBox2014";
            this.pictureBox2014.Size = new System.Drawing.Size(25, 19);
            this.pictureBox2014.TabIndex = 4;
            this.pictureBox2014.TabStop = false;
            // 
            // PCMLabel2014
            // 
            this.PCMLabel2014.AutoSize = true;
            this.PCMLabel2014.Location = new System.Drawing.Point(27, 25);
            this.PCMLabel2014.Name = "PCMLabel2014";
            this.PCMLabel2014.Size = new System.Drawing.Size(121, 13);
            this.PCMLabel2014.TabIndex = 3;
            this.PCMLabel2014.Text = "CM EO and SAR 2014";
            // 
            // pcm2014CheckBox
            // 
            this.pcm2014CheckBox.AutoSize = true;
            this.pcm2014CheckBox.Location = new System.Drawing.Point(6, 24);
            this.pcm2014CheckBox.Name = "pcm2014CheckBox";
            this.pcm2014CheckBox.Size = new System.Drawing.Size(15, 14);
            this.pcm2014CheckBox.TabIndex = 2;
            this.pcm2014CheckBox.UseVisualStyleBackColor = true;
            this.pcm2014CheckBox.CheckedChanged += new System.EventHandler(this.pcm2014CheckBox_CheckedChanged);
            // 
            // toDatePicker
            // 
            this.toDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.toDatePicker.Location = new System.Drawing.Point(325, 25);
            this.toDatePicker.Name = "toDatePicker";
            this.toDatePicker.Size = new System.Drawing.Size(121, 20);
            this.toDatePicker.TabIndex = 1;
            // 
            // PCMForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(214, 353);
            this.Controls.Add(this.AcqDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "PCMForm";
            this.Text = "CM";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PCMForm_FormClosed);
            this.AcqDate.ResumeLayout(false);
            this.AcqDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2022)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2021)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2020)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2019)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2018)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2017)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2016)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2015)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2014)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Group box that holds every year row: a checkbox, a label and an image.
        /// </summary>
        private System.Windows.Forms.GroupBox AcqDate;
        private System.Windows.Forms.PictureBox pictureBox2014;
        private System.Windows.Forms.Label PCMLabel2014;
        /// <summary>
        /// Each yearly checkbox is wired to its own CheckedChanged handler in InitializeComponent,
        /// and PCMForm_FormClosed clears it on close.
        /// </summary>
        private System.Windows.Forms.CheckBox pcm2014CheckBox;
        /// <summary>
        /// Created and placed in the group box, but the shown handlers never read it.
        /// </summary>
        private System.Windows.Forms.DateTimePicker toDatePicker;
        private System.Windows.Forms.PictureBox pictureBox2015;
        private System.Windows.Forms.Label PCMLabel2015;
        private System.Windows.Forms.CheckBox pcm2015CheckBox;
        private System.Windows.Forms.PictureBox pictureBox2016;
        private System.Windows.Forms.Label PCMLabel2016;
        private System.Windows.Forms.CheckBox pcm2016CheckBox;
        private System.Windows.Forms.CheckBox pcm2023CheckBox;
        private System.Windows.Forms.CheckBox pcm2022CheckBox;
        private System.Windows.Forms.CheckBox pcm2021CheckBox;
        private System.Windows.Forms.CheckBox pcm2020CheckBox;
        private System.Windows.Forms.CheckBox pcm2019CheckBox;
        private System.Windows.Forms.CheckBox pcm2018CheckBox;
        private System.Windows.Forms.CheckBox pcm2017CheckBox;
        private System.Windows.Forms.PictureBox pictureBox2017;
        private System.Windows.Forms.Label PCMLabel2023;
        private System.Windows.Forms.Label PCMLabel2022;
        private System.Windows.Forms.Label PCMLabel2021;
        private System.Windows.Forms.Label PCMLabel2020;
        private System.Windows.Forms.Label PCMLabel2019;
        private System.Windows.Forms.Label PCMLabel2018;
        private System.Windows.Forms.Label PCMLabel2017;
        private System.Windows.Forms.PictureBox pictureBox2019;
        private System.Windows.Forms.PictureBox pictureBox2018;
        private System.Windows.Forms.PictureBox pictureBox2022;
        private System.Windows.Forms.PictureBox pictureBox2021;
        private System.Windows.Forms.PictureBox pictureBox2020;
        /// <summary>
        /// Image shown at the top of the group box. It has no year suffix and no handler of its
        /// own.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
