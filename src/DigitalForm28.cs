/*
 * Builds a form of eleven controls at fixed positions and then changes them at random while it
 * runs. One Random and the interactivityLevel field drive every change: each handler rolls
 * Next(100) against a multiple of that level and, on a hit, calls a helper that loops over
 * this.Controls to recolor, retitle, refill, move or resize them. A five-second timer created in
 * the constructor feeds ExecuteDynamicBehavior. OnLoad refills the list box and may schedule one
 * delayed extra change. StartControlAnimation's loop runs off the UI thread and passes each step
 * back through Invoke.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PrototypeApplication
{
    public class DigitalForm28 : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkbox2;
        private System.Windows.Forms.ListBox listbox3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkbox5;
        private System.Windows.Forms.ProgressBar progressbar6;
        private System.Windows.Forms.TextBox textbox7;
        private System.Windows.Forms.NumericUpDown numericupdown8;
        private System.Windows.Forms.RadioButton radiobutton9;
        private System.Windows.Forms.DataGridView datagridview10;
        private System.Windows.Forms.CheckBox checkbox11;
        private System.Windows.Forms.Timer dynamicTimer;
        private Random dynamicRandom = new Random();
        /// <summary>
        /// Percent scale for every random roll. At 5, the handlers fire 5% to 20% of the time,
        /// visibility toggles 40% per control, and OnLoad's delayed change 50%.
        /// </summary>
        private int interactivityLevel = 5;

        public DigitalForm28()
        {
            InitializeComponent();
            InitializeDigitalForm28Behavior();
        }

        /// <summary>
        /// Each control is created, placed, wired to its handlers and then added to Controls.
        /// SuspendLayout and ResumeLayout batch the layout so it is done once after all eleven are
        /// in place.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 367);
            this.Name = "DigitalForm28";
            this.Text = "DigitalForm28 - Prototype Interface";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.label1 = new System.Windows.Forms.Label();
            this.label1.Location = new System.Drawing.Point(125, 20);
            this.label1.Size = new System.Drawing.Size(192, 33);
            this.label1.Name = "label1";
            this.label1.Text = "Import";
            this.Controls.Add(this.label1);
            this.checkbox2 = new System.Windows.Forms.CheckBox();
            this.checkbox2.Location = new System.Drawing.Point(63, 58);
            this.checkbox2.Size = new System.Drawing.Size(139, 37);
            this.checkbox2.Name = "checkbox2";
            this.checkbox2.CheckedChanged += new System.EventHandler(this.checkbox2_CheckedChanged);
            this.Controls.Add(this.checkbox2);
            this.listbox3 = new System.Windows.Forms.ListBox();
            this.listbox3.Location = new System.Drawing.Point(154, 84);
            this.listbox3.Size = new System.Drawing.Size(159, 33);
            this.listbox3.Name = "listbox3";
            this.listbox3.FormattingEnabled = true;
            this.listbox3.Items.AddRange(new object[] {"Item1","Item2","Item3"});
            this.listbox3.SelectedIndexChanged += new System.EventHandler(this.listbox3_SelectedIndexChanged);
            this.Controls.Add(this.listbox3);
            this.label4 = new System.Windows.Forms.Label();
            this.label4.Location = new System.Drawing.Point(158, 113);
            this.label4.Size = new System.Drawing.Size(143, 27);
            this.label4.Name = "label4";
            this.label4.Text = "Import";
            this.Controls.Add(this.label4);
            this.checkbox5 = new System.Windows.Forms.CheckBox();
            this.checkbox5.Location = new System.Drawing.Point(109, 224);
            this.checkbox5.Size = new System.Drawing.Size(91, 33);
            this.checkbox5.Name = "checkbox5";
            this.checkbox5.CheckedChanged += new System.EventHandler(this.checkbox5_CheckedChanged);
            this.Controls.Add(this.checkbox5);
            this.progressbar6 = new System.Windows.Forms.ProgressBar();
            this.progressbar6.Location = new System.Drawing.Point(102, 290);
            this.progressbar6.Size = new System.Drawing.Size(133, 26);
            this.progressbar6.Name = "progressbar6";
            this.Controls.Add(this.progressbar6);
            this.textbox7 = new System.Windows.Forms.TextBox();
            this.textbox7.Location = new System.Drawing.Point(91, 344);
            this.textbox7.Size = new System.Drawing.Size(85, 38);
            this.textbox7.Name = "textbox7";
            this.textbox7.TextChanged += new System.EventHandler(this.textbox7_TextChanged);
            this.textbox7.Enter += new System.EventHandler(this.textbox7_Enter);
            this.Controls.Add(this.textbox7);
            this.numericupdown8 = new System.Windows.Forms.NumericUpDown();
            this.numericupdown8.Location = new System.Drawing.Point(52, 342);
            this.numericupdown8.Size = new System.Drawing.Size(197, 29);
            this.numericupdown8.Name = "numericupdown8";
            this.Controls.Add(this.numericupdown8);
            this.radiobutton9 = new System.Windows.Forms.RadioButton();
            this.radiobutton9.Location = new System.Drawing.Point(97, 308);
            this.radiobutton9.Size = new System.Drawing.Size(115, 21);
            this.radiobutton9.Name = "radiobutton9";
            this.radiobutton9.CheckedChanged += new System.EventHandler(this.radiobutton9_CheckedChanged);
            this.Controls.Add(this.radiobutton9);
            this.datagridview10 = new System.Windows.Forms.DataGridView();
            this.datagridview10.Location = new System.Drawing.Point(187, 479);
            this.datagridview10.Size = new System.Drawing.Size(105, 26);
            this.datagridview10.Name = "datagridview10";
            this.Controls.Add(this.datagridview10);
            this.checkbox11 = new System.Windows.Forms.CheckBox();
            this.checkbox11.Location = new System.Drawing.Point(152, 490);
            this.checkbox11.Size = new System.Drawing.Size(113, 25);
            this.checkbox11.Name = "checkbox11";
            this.checkbox11.CheckedChanged += new System.EventHandler(this.checkbox11_CheckedChanged);
            this.Controls.Add(this.checkbox11);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void InitializeDigitalForm28Behavior()
        {
            dynamicTimer = new System.Windows.Forms.Timer();
            // The 5000 ms Windows Forms timer ticks on the UI thread. With the 10% roll in the
            // tick handler, a change comes on average about every 50 seconds.
            dynamicTimer.Interval = 5000;
            dynamicTimer.Tick += new EventHandler(DigitalForm28DynamicTimer_Tick);
            dynamicTimer.Enabled = true;
            // Released with the form, so it stops ticking once the window is closed.
            this.Disposed += new EventHandler((object sender, EventArgs e) => this.dynamicTimer.Dispose());
        }

        private void DigitalForm28DynamicTimer_Tick(object sender, EventArgs e)
        {
            if (dynamicRandom.Next(100) < (interactivityLevel * 2))
            {
                ExecuteDynamicBehavior();
            }
        }

        /// <summary>
        /// TextChanged also fires when ModifyControlText or textbox7_Enter set the text, so those
        /// changes can trigger a recolor as well.
        /// </summary>
        private void textbox7_TextChanged(object sender, EventArgs e)
        {
            if (dynamicRandom.Next(100) < (interactivityLevel * 2))
            {
                ((TextBox)sender).BackColor = GetRandomColor();
            }
        }

        private void textbox7_Enter(object sender, EventArgs e)
        {
            // Replacing the text here raises TextChanged, which then makes its own roll.
            if (dynamicRandom.Next(100) < interactivityLevel)
            {
                ((TextBox)sender).Text = GetRandomConfigurationText();
            }
        }

        private void listbox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dynamicRandom.Next(100) < (interactivityLevel * 3))
            {
                PopulateDataControls();
            }
        }

        /// <summary>
        /// All four checkable controls use the same 20% roll (level 5) to scatter every control on
        /// the form.
        /// </summary>
        private void checkbox2_CheckedChanged(object sender, EventArgs e)
        {
            if (dynamicRandom.Next(100) < (interactivityLevel * 4))
            {
                RepositionControls();
            }
        }

        private void checkbox5_CheckedChanged(object sender, EventArgs e)
        {
            if (dynamicRandom.Next(100) < (interactivityLevel * 4))
            {
                RepositionControls();
            }
        }

        private void radiobutton9_CheckedChanged(object sender, EventArgs e)
        {
            if (dynamicRandom.Next(100) < (interactivityLevel * 4))
            {
                RepositionControls();
            }
        }

        private void checkbox11_CheckedChanged(object sender, EventArgs e)
        {
            if (dynamicRandom.Next(100) < (interactivityLevel * 4))
            {
                RepositionControls();
            }
        }

        /// <summary>
        /// Each control gets its own pick from the eight-color palette. Labels and buttons take it
        /// as background, with black or white text from GetContrastingColor. Text boxes keep a
        /// fixed pale background and use the color for text. Other control types stay unchanged.
        /// </summary>
        private void UpdateControlColors()
        {
            Color[] availableColors = { 
                Color.FromArgb(70, 130, 180),   
                Color.FromArgb(60, 179, 113),   
                Color.FromArgb(205, 92, 92),    
                Color.FromArgb(218, 165, 32),   
                Color.FromArgb(147, 112, 219),  
                Color.FromArgb(255, 140, 0),    
                Color.FromArgb(106, 90, 205),   
                Color.FromArgb(220, 20, 60)     
            };
            
            
            foreach (Control ctrl in this.Controls)
            {
                // The color is drawn for every control, including ones that are skipped, so the
                // random sequence advances once per control.
                Color chosenColor = availableColors[dynamicRandom.Next(availableColors.Length)];
                
                if (ctrl is Button || ctrl is Label)
                {
                    ctrl.BackColor = chosenColor;
                    ctrl.ForeColor = GetContrastingColor(chosenColor);
                }
                else if (ctrl is TextBox)
                {
                    ctrl.BackColor = Color.FromArgb(240, 248, 255); 
                    ctrl.ForeColor = chosenColor;
                }
            }
        }

        private void ModifyControlText()
        {
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is TextBox)
                {
                    // Example result: "Parse Input 4821". The upper bound of Next is exclusive, so
                    // the number runs from 1000 to 9998.
                    ctrl.Text = GetRandomConfigurationText() + " " + dynamicRandom.Next(1000, 9999);
                }
                else if (ctrl is Button || ctrl is Label)
                {
                    ctrl.Text = GetRandomConfigurationText();
                }
            }
        }

        private string GetRandomConfigurationText()
        {
            string[] configTexts = {
                "Execute Process", "Configure Settings", "Initialize System", 
                "Validate Token", "Process Data", "Deploy Module",
                "Authenticate User", "Monitor Service", "Optimize Performance",
                "Analyze Metrics", "Generate Report", "Transform Data",
                "Serialize Config", "Parse Input", "Format Output",
                "Compile Source", "Debug Session", "Test Module",
                "Build Package", "Export Results", "Import Config",
                "Backup Data", "Restore State", "Cache Results", "Refresh Token"
            };
            return configTexts[dynamicRandom.Next(configTexts.Length)];
        }

        /// <summary>
        /// Width is drawn from half of max(80, current width) up to a third of the client width.
        /// Height is drawn from max(20, current height) up to twice that. Example: for a 139×37
        /// control on the 591-wide client, width falls in 69–196 and height in 37–73.
        /// </summary>
        private void ResizeControls()
        {
            foreach (Control ctrl in this.Controls)
            {
                int minWidth = Math.Max(80, ctrl.Width);
                int minHeight = Math.Max(20, ctrl.Height);
                
                // The Math.Max(minWidth + 1, …) bound keeps the upper limit above the lower one,
                // so Next never gets an empty or reversed range.
                int newWidth = dynamicRandom.Next(minWidth / 2, Math.Max(minWidth + 1, this.ClientSize.Width / 3));
                int newHeight = dynamicRandom.Next(minHeight, Math.Max(minHeight + 1, minHeight * 2));
                
                ctrl.Size = new Size(newWidth, newHeight);
            }
        }

        /// <summary>
        /// Each control gets a random top-left corner that keeps it inside the client area when it
        /// fits. Example: a 192-wide label on a 591-wide client gives maxX 399, so x falls in
        /// 0–398.
        /// </summary>
        private void RepositionControls()
        {
            foreach (Control ctrl in this.Controls)
            {
                
                int maxX = Math.Max(0, this.ClientSize.Width - ctrl.Width);
                int maxY = Math.Max(0, this.ClientSize.Height - ctrl.Height);
                
                // Math.Max(1, …) keeps Next's bound positive. A control wider or taller than the
                // client is therefore placed at 0 on that axis.
                int newX = dynamicRandom.Next(0, Math.Max(1, maxX));
                int newY = dynamicRandom.Next(0, Math.Max(1, maxY));
                
                ctrl.Location = new Point(newX, newY);
            }
        }

        private void ToggleControlVisibility()
        {
            foreach (Control ctrl in this.Controls)
            {
                if (dynamicRandom.Next(100) < (interactivityLevel * 8))
                {
                    ctrl.Visible = !ctrl.Visible;
                }
            }
        }

        private void ModifyControlStates()
        {
            foreach (Control ctrl in this.Controls)
            {
                if (!(ctrl is Label))
                {
                    // Each control that is not a label ends up enabled with probability (100 − 3 ×
                    // level)%, which is 85% at level 5. Labels keep their current state.
                    ctrl.Enabled = dynamicRandom.Next(100) < (100 - (interactivityLevel * 3));
                }
            }
        }

        /// <summary>
        /// Replaces the items of every ListBox and ComboBox with random picks from twenty names.
        /// Each entry gets its position appended, so entries stay distinct even when a name
        /// repeats.
        /// </summary>
        private void PopulateDataControls()
        {
            string[] sampleItems = {
                "Configuration Alpha", "Service Beta", "Module Gamma",
                "Component Delta", "Handler Epsilon", "Protocol Zeta",
                "Interface Eta", "Strategy Theta", "Pattern Iota",
                "Framework Kappa", "Library Lambda", "Package Mu",
                "Bundle Nu", "Assembly Xi", "Resource Omicron",
                "Token Pi", "Session Rho", "Cache Sigma",
                "Buffer Tau", "Stream Upsilon"
            };

            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is ListBox)
                {
                    ListBox lb = (ListBox)ctrl;
                    lb.Items.Clear();
                    // At level 5 this is Next(3, 7), giving 3 to 6 items. The Math.Max(4, …) keeps
                    // the range non-empty at low levels. The ComboBox branch gives 3 to 5 items.
                    int itemCount = dynamicRandom.Next(3, Math.Max(4, interactivityLevel + 2));
                    for (int i = 0; i < itemCount; i++)
                    {
                        lb.Items.Add(sampleItems[dynamicRandom.Next(sampleItems.Length)] + " #" + (i + 1));
                    }
                }
                else if (ctrl is ComboBox)
                {
                    ComboBox cb = (ComboBox)ctrl;
                    cb.Items.Clear();
                    int itemCount = dynamicRandom.Next(3, Math.Max(4, interactivityLevel + 1));
                    for (int i = 0; i < itemCount; i++)
                    {
                        cb.Items.Add(sampleItems[dynamicRandom.Next(sampleItems.Length)] + " #" + (i + 1));
                    }
                    // Selecting the first item makes the combo box show a value right after the
                    // refill.
                    if (cb.Items.Count > 0) cb.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The interactivityLevel steps (five at level 5) run 150 ms apart on a thread-pool thread,
        /// so the sleeps don't freeze the window. Controls may only be touched on the UI thread, so
        /// each step goes through Invoke, which waits for the step to finish.
        /// </summary>
        private void StartControlAnimation()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(delegate(object state)
            {
                for (int i = 0; i < interactivityLevel; i++)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() => AnimateControlsStep()));
                    }
                    else
                    {
                        AnimateControlsStep();
                    }
                    System.Threading.Thread.Sleep(150);
                }
            });
        }

        private void AnimateControlsStep()
        {
            foreach (Control ctrl in this.Controls)
            {
                // Each control has a 25% chance per step to shift by −15 to 15 pixels on each
                // axis. The upper bound 16 of Next is exclusive.
                if (dynamicRandom.Next(100) < 25)
                {
                    int deltaX = dynamicRandom.Next(-15, 16);
                    int deltaY = dynamicRandom.Next(-15, 16);
                    
                    // The result is clamped into the client area. Math.Max(0, …) is applied last,
                    // so a control larger than the client is pinned to 0 instead of going
                    // negative.
                    int newX = Math.Max(0, Math.Min(this.ClientSize.Width - ctrl.Width, ctrl.Location.X + deltaX));
                    int newY = Math.Max(0, Math.Min(this.ClientSize.Height - ctrl.Height, ctrl.Location.Y + deltaY));
                    
                    ctrl.Location = new Point(newX, newY);
                }
            }
        }

        private Color GetRandomColor()
        {
            // Each channel is kept in 100–199, so the random backgrounds stay mid-tone.
            int r = dynamicRandom.Next(100, 200);
            int g = dynamicRandom.Next(100, 200);
            int b = dynamicRandom.Next(100, 200);
            return Color.FromArgb(r, g, b);
        }

        private Color GetContrastingColor(Color baseColor)
        {
            
            // Uses the Rec. 601 luma weights. Example: (70, 130, 180) gives 20.93 + 76.31 + 20.52
            // = 117.76, truncated to 117, which is not above 128, so the text is white.
            int luminance = (int)(baseColor.R * 0.299 + baseColor.G * 0.587 + baseColor.B * 0.114);
            return luminance > 128 ? Color.Black : Color.White;
        }

        private void ResetAllControls()
        {
            foreach (Control ctrl in this.Controls)
            {
                ctrl.Visible = true;
                ctrl.Enabled = true;
                ctrl.BackColor = SystemColors.Control;
                ctrl.ForeColor = SystemColors.ControlText;
                
                if (ctrl is TextBox)
                {
                    ctrl.Text = "Configuration";
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Calling the base first raises the Load event for any subscribers before the controls
            // are altered.
            base.OnLoad(e);
            
            
            // The list box's initial Item1–Item3 are replaced here by random entries before the
            // form is first shown.
            PopulateDataControls();
            
            
            if (dynamicRandom.Next(100) < (interactivityLevel * 10))
            {
                
                System.Windows.Forms.Timer initTimer = new System.Windows.Forms.Timer();
                // The delay falls between 1000 and 2999 ms.
                initTimer.Interval = dynamicRandom.Next(1000, 3000);
                initTimer.Tick += new EventHandler((object sender, EventArgs args) => {
                    // Stopping and disposing on the first tick makes this captured timer fire
                    // exactly once.
                    initTimer.Stop();
                    initTimer.Dispose();
                    
                    // Next(1, 4) yields 1, 2 or 3, so each case has an equal third chance.
                    switch (dynamicRandom.Next(1, 4))
                    {
                        case 1: UpdateControlColors(); break;
                        case 2: ModifyControlText(); break;
                        case 3: PopulateDataControls(); break;
                    }
                });
                initTimer.Start();
            }
        }
        private void ExecuteDynamicBehavior()
        {
            // Next(1, 6) yields 1 to 5, so each of the five numbered cases is picked one time in
            // five.
            switch (dynamicRandom.Next(1, 6))
            {
                case 1: UpdateControlColors(); break;
                case 2: ModifyControlText(); break;
                case 3: PopulateDataControls(); break;
                case 4: RepositionControls(); break;
                case 5: ResizeControls(); break;
                default: UpdateControlColors(); break;
            }
        }

    }
}
