/*
 * Edits imagery filter settings held in static fields, so the values outlast each form instance
 * and are shared with any other code. The constructor copies the fields into the controls once
 * InitializeComponent has built them. Apply copies the controls back, sets ApplyingFilter and
 * calls ImageStream.UpdateLayers with AddinEnv.scale. Changes made in the controls stay in the
 * form until Apply.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FenbeVo
{
    /// <summary>
    /// Holds the imagery filters that ImageStream applies. Each filter has a check box that turns it
    /// on; Apply stores the values and streams the current extent again.
    /// </summary>
    public class FilterForm : Form
    {
        /// <summary>
        /// Turned true by Apply just before re-streaming; nothing in this form sets it back to
        /// false.
        /// </summary>
        public static bool ApplyingFilter = false;
        public static bool imagesSelected = false;
        public static List<string> satelliteSensors = new List<string>();
        public static bool cloudSelected = false;
        public static int ccValue = 100;
        public static bool onaSelected = false;
        public static int minONA = 0;
        public static int maxONA = 90;
        public static bool sunElSelected = false;
        public static int minSunEl = 0;
        public static bool dateSelected = false;
        /// <summary>
        /// Evaluated once, when the class is first used, so the default window is the year up to
        /// that day.
        /// </summary>
        public static DateTime startDateFilter = DateTime.Today.AddYears(-1);
        public static DateTime endDateFilter = DateTime.Today;

        /// <summary>
        /// The sensor codes of the catalog's source field.
        /// </summary>
        private static readonly string[] SENSORS = { "DV01", "DV02", "DV03", "DV04" };

        internal CheckBox sensorsCheckBox, cloudCheckBox, onaCheckBox, sunElCheckBox, dateCheckBox;
        internal CheckedListBox sensorsList;
        internal NumericUpDown ccUpDown, minONAUpDown, maxONAUpDown, minSunElUpDown;
        internal DateTimePicker startDatePicker, endDatePicker;
        internal Button applyButton;

        public FilterForm()
        {
            InitializeComponent();

            // Show the stored filters
            sensorsCheckBox.Checked = imagesSelected;
            // Only the SENSORS codes are listed, so a stored code outside that set is not shown
            // and is lost at the next Apply.
            foreach (string sensor in SENSORS)
            {
                sensorsList.Items.Add(sensor, satelliteSensors.Contains(sensor));
            }
            cloudCheckBox.Checked = cloudSelected;
            // These setters throw ArgumentOutOfRangeException if a stored value lies outside 0 to
            // the box's Maximum; Apply only stores values that a box accepted.
            ccUpDown.Value = ccValue;
            onaCheckBox.Checked = onaSelected;
            minONAUpDown.Value = minONA;
            maxONAUpDown.Value = maxONA;
            sunElCheckBox.Checked = sunElSelected;
            minSunElUpDown.Value = minSunEl;
            dateCheckBox.Checked = dateSelected;
            startDatePicker.Value = startDateFilter;
            endDatePicker.Value = endDateFilter;
        }

        private void InitializeComponent()
        {
            this.sensorsCheckBox = NewCheckBox("Sensors", 12);
            this.sensorsList = new CheckedListBox { Location = new Point(190, 12), Size = new Size(150, 68), CheckOnClick = true };
            this.cloudCheckBox = NewCheckBox("Max cloud cover (%)", 90);
            this.ccUpDown = NewUpDown(190, 90, 100);
            this.onaCheckBox = NewCheckBox("Off-nadir angle min / max", 120);
            this.minONAUpDown = NewUpDown(190, 120, 90);
            this.maxONAUpDown = NewUpDown(270, 120, 90);
            this.sunElCheckBox = NewCheckBox("Min sun elevation", 150);
            this.minSunElUpDown = NewUpDown(190, 150, 90);
            this.dateCheckBox = NewCheckBox("Acquired from / to", 180);
            this.startDatePicker = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(190, 180), Size = new Size(100, 20) };
            this.endDatePicker = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(300, 180), Size = new Size(100, 20) };
            this.applyButton = new Button { Text = "Apply", Location = new Point(325, 215), Size = new Size(75, 23) };
            this.applyButton.Click += new EventHandler(this.applyButton_Click);
            this.Controls.AddRange(new Control[] { sensorsCheckBox, sensorsList, cloudCheckBox, ccUpDown, onaCheckBox, minONAUpDown, maxONAUpDown,
                sunElCheckBox, minSunElUpDown, dateCheckBox, startDatePicker, endDatePicker, applyButton });
            this.ClientSize = new Size(412, 250);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FilterForm";
            this.Text = "Filter Imagery";
        }

        private static CheckBox NewCheckBox(string text, int top)
        {
            return new CheckBox { Text = text, Location = new Point(12, top), Size = new Size(170, 20) };
        }

        private static NumericUpDown NewUpDown(int left, int top, int maximum)
        {
            return new NumericUpDown { Location = new Point(left, top), Size = new Size(70, 20), Maximum = maximum };
        }

        /// <summary>
        /// Stores the chosen filters and streams the current extent again with them.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            imagesSelected = sensorsCheckBox.Checked;
            // CheckedItems follows list order, so checking DV03 then DV01 stores DV01, DV03.
            satelliteSensors = sensorsList.CheckedItems.Cast<string>().ToList();
            cloudSelected = cloudCheckBox.Checked;
            ccValue = (int)ccUpDown.Value;
            onaSelected = onaCheckBox.Checked;
            minONA = (int)minONAUpDown.Value;
            maxONA = (int)maxONAUpDown.Value;
            sunElSelected = sunElCheckBox.Checked;
            minSunEl = (int)minSunElUpDown.Value;
            dateSelected = dateCheckBox.Checked;
            // .Date drops the picker's time of day, so both bounds are midnight of their day.
            startDateFilter = startDatePicker.Value.Date;
            endDateFilter = endDatePicker.Value.Date;

            // Set before UpdateLayers, so it is already true while that call runs.
            ApplyingFilter = true;
            ImageStream.UpdateLayers(AddinEnv.scale);
        }
    }
}
