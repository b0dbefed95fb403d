/*
 * Edits one CGMiniPeripheralsConfig for three IO channels and a UART port, with one instance
 * shared by the whole control. The constructor stores the config and builds the controls. OnLoad
 * then copies the config into the controls while change events are muted. After that, each control
 * handler writes one field back into the same config and raises CfgChanged with a key naming the
 * setting. The channel number comes from a Tag string, "1" to "3", and indexes the config arrays
 * as channel minus one. Each Get…FromIndex / GetIndexFor… pair must match the item order of its
 * combo box.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GalroRa.Wipom.Configuration;
using GalroRa.WipomClient.Helpers.Events;
using GalroRa.Wipom.Constants;

namespace GalroRa.WipomClient.Forms.PeripheralTab
{
    public partial class WiPOMCloudgateMini : UserControl
    {
        /// <summary>
        /// Edited in place by every handler and passed out with each CfgChanged. Its per-channel
        /// arrays must hold at least three entries, because UpdateUI reads indexes 0 to 2.
        /// </summary>
        private CGMiniPeripheralsConfig _Cfg;

        /// <summary>
        /// When true, OnCfgChanged drops the event. OnLoad sets it around UpdateUI, so the handlers
        /// triggered by loading values are not reported as user edits.
        /// </summary>
        private bool _DisableCfgChangedEvent;

        public event CGMiniDioCfgChangedEventHandler CfgChanged;

        //  Constructor
        public WiPOMCloudgateMini(CGMiniPeripheralsConfig cfg)
        {
            _Cfg = cfg;
            this.InitializeComponent();
        }

        //  Method that fires CfgChanged events.
        private void OnCfgChanged(string name)
        {
            // Pairs the setting key with the current config instance, so a subscriber learns both
            // what changed and the full updated state.
            OnCfgChanged(new CGMiniDioCfgChangedEventArgs(name, _Cfg));
        }

        //  Method that fires CfgChanged events.
        private void OnCfgChanged(CGMiniDioCfgChangedEventArgs e)
        {
            // Muted only during OnLoad's initial fill; the handlers still write into _Cfg.
            if (_DisableCfgChangedEvent)
                return;

            // Null when nothing has subscribed.
            if (CfgChanged != null)
                CfgChanged(this, e);
        }

        //  Function OnSelectedIndexChanged event handler
        private void Function_OnSelctedIndexChanged(Object sender, EventArgs e)
        {
            // Shared by the Function combo boxes of all three channels.
            ComboBox ctrl = sender as ComboBox;
            if (ctrl == null)
                return;

            // -1 means no item is selected, for example before UpdateUI has run; nothing is
            // changed then.
            int func = ctrl.SelectedIndex;
            if (func == -1)
                return;

            // The group box holding this channel's controls. Enabling goes by each sibling's Tag,
            // so a label tagged like its input follows it, while the untagged Function label stays
            // enabled.
            Control grp = ctrl.Parent;
            switch (func)
            {
                // DI enables only the pull-up/down selector and its label.
                case 0: //DI
                    foreach (Control ctrlTemp in grp.Controls)
                    {
                        if ((string)((Control)ctrlTemp).Tag == "pull-up-down")
                            ((Control)ctrlTemp).Enabled = true;
                        if ((string)((Control)ctrlTemp).Tag == "s0-counter")
                            ((Control)ctrlTemp).Enabled = false;
                        if ((string)((Control)ctrlTemp).Tag == "do-mode")
                            ((Control)ctrlTemp).Enabled = false;
                    }
                    break;

                // DO enables only the DO mode selector and its label.
                case 1: //DO  
                    foreach (Control ctrlTemp in grp.Controls)
                    {
                        if ((string)((Control)ctrlTemp).Tag == "pull-up-down")
                            ((Control)ctrlTemp).Enabled = false;
                        if ((string)((Control)ctrlTemp).Tag == "s0-counter")
                            ((Control)ctrlTemp).Enabled = false;
                        if ((string)((Control)ctrlTemp).Tag == "do-mode")
                            ((Control)ctrlTemp).Enabled = true;
                    }
                    break;

                // S0 Counter enables the period and samples inputs and their labels.
                case 3: //S0 Counter
                    foreach (Control ctrlTemp in grp.Controls)
                    {
                        if ((string)((Control)ctrlTemp).Tag == "pull-up-down")
                            ((Control)ctrlTemp).Enabled = false;
                        if ((string)((Control)ctrlTemp).Tag == "s0-counter")
                            ((Control)ctrlTemp).Enabled = true;
                        if ((string)((Control)ctrlTemp).Tag == "do-mode")
                            ((Control)ctrlTemp).Enabled = false;
                    }
                    break;

                // Index 2 (AI) and index 4 (Current Loop) land here, which disables all three
                // option sets.
                default:
                    foreach (Control ctrlTemp in grp.Controls)
                    {
                        if ((string)((Control)ctrlTemp).Tag == "pull-up-down")
                            ((Control)ctrlTemp).Enabled = false;
                        if ((string)((Control)ctrlTemp).Tag == "s0-counter")
                            ((Control)ctrlTemp).Enabled = false;
                        if ((string)((Control)ctrlTemp).Tag == "do-mode")
                            ((Control)ctrlTemp).Enabled = false;
                    }
                    break;
            }

            // This handler reads the channel from the combo's own Tag, while the other channel
            // handlers read the parent group's Tag. Example: choosing S0 Counter on IO #2 writes
            // DioFunction[1] = S0Counter and raises "io2-function".
            int chan = int.Parse(ctrl.Tag as string);
            string cfgKey = $"io{chan}-function";
            _Cfg.DioFunction[chan - 1] = GetIOFunctionFromIndex(func);
            OnCfgChanged(cfgKey);
        }

        //  OnLoad event handler
        private void OnLoad(Object sender, EventArgs e)
        {
            // UpdateUI sets SelectedIndex and Value, which runs the handlers. They rewrite the
            // same values into _Cfg, and the flag stops them from raising CfgChanged.
            _DisableCfgChangedEvent = true;
            UpdateUI();
            _DisableCfgChangedEvent = false;
        }

        //  UpdateUI method - Must configuration 
        public void UpdateUI(CGMiniPeripheralsConfig cfg)
        {
            // Later handler writes go into this new instance. This overload does not set
            // _DisableCfgChangedEvent, so every control whose value actually changes raises
            // CfgChanged.
            _Cfg = cfg;
            UpdateUI();
        }

        public void UpdateUI()
        {
            // The function combos are set first. Their handler runs only when the index changes,
            // for example from -1 on first load, and it sets which option controls of each group
            // are enabled.
            _ctrlDioFunction_Ch1.SelectedIndex = GetIndexForFunction(_Cfg.DioFunction[0]);
            _ctrlDioFunction_Ch2.SelectedIndex = GetIndexForFunction(_Cfg.DioFunction[1]);
            _ctrlDioFunction_Ch3.SelectedIndex = GetIndexForFunction(_Cfg.DioFunction[2]);

            _ctrlDIPullUpDownMode_Ch1.SelectedIndex = GetIndexForPullUpDownMode(_Cfg.DIPullUpDownMode[0]);
            _ctrlDIPullUpDownMode_Ch2.SelectedIndex = GetIndexForPullUpDownMode(_Cfg.DIPullUpDownMode[1]);
            _ctrlDIPullUpDownMode_Ch3.SelectedIndex = GetIndexForPullUpDownMode(_Cfg.DIPullUpDownMode[2]);

            _ctrlDOMode_Ch1.SelectedIndex = GetIndexForDOMode(_Cfg.DOMode[0]);
            _ctrlDOMode_Ch2.SelectedIndex = GetIndexForDOMode(_Cfg.DOMode[1]);
            _ctrlDOMode_Ch3.SelectedIndex = GetIndexForDOMode(_Cfg.DOMode[2]);

            // Setting Value outside the designer limits throws ArgumentOutOfRangeException. The
            // limits are 1 to 3600000 for the period and 1 to 1000000 for samples.
            _ctrlS0Period_Ch1.Value = _Cfg.S0CounterPeriodMs[0];
            _ctrlS0Period_Ch2.Value = _Cfg.S0CounterPeriodMs[1];
            _ctrlS0Period_Ch3.Value = _Cfg.S0CounterPeriodMs[2];

            _ctrlS0Samples_Ch1.Value = _Cfg.S0CounterSamples[0];
            _ctrlS0Samples_Ch2.Value = _Cfg.S0CounterSamples[1];
            _ctrlS0Samples_Ch3.Value = _Cfg.S0CounterSamples[2];

            // Running UartMode_OnSelctedIndexChanged through this assignment also sets whether the
            // termination checkbox is visible.
            _ctrlUartMode.SelectedIndex = GetIndexForUartMode(_Cfg.UartMode);
            _ctrlEnableTermination.Checked = _Cfg.EnableTermination;
        }

        //  Return index from uart mode
        private int GetIndexForUartMode(UartMode uartMode)
        {
            // Any UartMode value not listed falls back to index 0, which shows RS485.
            int index = 0;

            switch (uartMode)
            {
                case UartMode.RS232:
                    index = 1;
                    break;

                case UartMode.RS485:
                    index = 0;
                    break;
            }

            return index;
        }

        //  Return uart mode from index
        private UartMode GetUartModeFromIndex(int idx)
        {
            UartMode func = UartMode.RS485;

            // Mirrors GetIndexForUartMode for the item order "RS485", "RS232". Any other index
            // throws.
            switch (idx)
            {
                case 0:
                    func = UartMode.RS485;
                    break;

                case 1:
                    func = UartMode.RS232;
                    break;

                default:
                    throw new Exception("Unknow index value for Uart Mode Function");
            }

            return func;
        }


        //  Return function from index
        private int GetIndexForFunction(DioFunction func)
        {
            // Indexes follow the item order DI, DO, AI, S0 Counter, Current Loop. An unlisted
            // value falls back to 1, which shows DO.
            int index = 1;

            switch (func)
            {
                case DioFunction.DI:
                    index = 0;
                    break;

                case DioFunction.DO:
                    index = 1;
                    break;

                case DioFunction.AI:
                    index = 2;
                    break;

                case DioFunction.S0Counter:
                    index = 3;
                    break;

                case DioFunction.CurrentLoop:
                    index = 4;
                    break;
            }

            return index;
        }


        //  Return function
        private DioFunction GetIOFunctionFromIndex(int idx)
        {
            DioFunction func = DioFunction.DI;

            // Indexes outside 0 to 4 throw. The handler has already returned on -1 before calling
            // this.
            switch (idx)
            {
                case 0:
                    func = DioFunction.DI;
                    break;

                case 1:
                    func = DioFunction.DO;
                    break;

                case 2:
                    func = DioFunction.AI;
                    break;

                case 3:
                    func = DioFunction.S0Counter;
                    break;

                case 4:
                    func = DioFunction.CurrentLoop;
                    break;

                default:
                    throw new Exception("Unknow index value for IO Function");
            }
            return func;
        }


        //  Return index for pull up down mode
        private int GetIndexForPullUpDownMode(DIPullUpDownMode mode)
        {
            // Indexes follow the items "No Pull Up/Down", "Pull Up", "Pull Down". An unlisted mode
            // falls back to 1, which shows Pull Up.
            int index = 1;

            switch (mode)
            {
                case DIPullUpDownMode.NoPullUpDown:
                    index = 0;
                    break;

                case DIPullUpDownMode.PullUp:
                    index = 1;
                    break;

                case DIPullUpDownMode.PullDown:
                    index = 2;
                    break;
            }

            return index;
        }


        //  Return Pull up/down mode
        private DIPullUpDownMode GetPullUpDownModeFromIndex(int idx)
        {
            DIPullUpDownMode func = DIPullUpDownMode.NoPullUpDown;

            // Indexes outside 0 to 2 throw.
            switch (idx)
            {
                case 0:
                    func = DIPullUpDownMode.NoPullUpDown;
                    break;

                case 1:
                    func = DIPullUpDownMode.PullUp;
                    break;

                case 2:
                    func = DIPullUpDownMode.PullDown;
                    break;

                default:
                    throw new Exception("Unknow index value for IO Function");
            }
            return func;
        }


        //  Return index for DO Mode
        private int GetIndexForDOMode(DOMode mode)
        {
            // Indexes follow the items "Push Pull", "Open Drain". An unlisted mode falls back to
            // 1, which shows Open Drain.
            int index = 1;

            switch (mode)
            {
                case DOMode.PushPull:
                    index = 0;
                    break;

                case DOMode.OpenDrain:
                    index = 1;
                    break;
            }

            return index;
        }


        //  Return DO Mode
        private DOMode GetDOModeFromIndex(int idx)
        {
            DOMode func = DOMode.PushPull;

            // Any index other than 0 or 1 throws.
            switch (idx)
            {
                case 0:
                    func = DOMode.PushPull;
                    break;

                case 1:
                    func = DOMode.OpenDrain;
                    break;

                default:
                    throw new Exception("Unknow index value for DO Mode");
            }

            return func;
        }


        //  PullUpDown_OnSelctedIndexChanged event handler
        private void PullUpDown_OnSelctedIndexChanged(Object sender, EventArgs e)
        {
            ComboBox ctrl = sender as ComboBox;
            if (ctrl == null)
                return;

            int mode = ctrl.SelectedIndex;
            if (mode == -1)
                return;

            // The channel comes from the enclosing group box Tag. Example: Pull Down on IO #3
            // writes DIPullUpDownMode[2] = PullDown and raises "io3-pullupdown-mode".
            int chan = int.Parse((string)ctrl.Parent.Tag);
            string cfgKey = $"io{chan}-pullupdown-mode";
            _Cfg.DIPullUpDownMode[chan - 1] = GetPullUpDownModeFromIndex(mode);
            OnCfgChanged(cfgKey);
        }


        //  DOMode_OnSelctedIndexChanged event handler
        private void DOMode_OnSelctedIndexChanged(Object sender, EventArgs e)
        {
            ComboBox ctrl = sender as ComboBox;
            if (ctrl == null)
                return;

            int mode = ctrl.SelectedIndex;
            if (mode == -1)
                return;

            int chan = int.Parse((string)ctrl.Parent.Tag);
            // Example: Open Drain on IO #1 writes DOMode[0] = OpenDrain and raises "do1-mode".
            string cfgKey = $"do{chan}-mode";
            _Cfg.DOMode[chan - 1] = GetDOModeFromIndex(mode);
            OnCfgChanged(cfgKey);
        }


        //  Period_OnValueChanged event handler
        private void Period_OnValueChanged(Object sender, EventArgs e)
        {
            // Fires for both typed and arrow-button edits. No -1 check is needed, because the
            // control always holds a value within its limits.
            NumericUpDown ctrl = sender as NumericUpDown;
            if (ctrl == null)
                return;

            int chan = int.Parse((string)ctrl.Parent.Tag);
            string cfgKey = $"ai{chan}-s0-period";
            // The value is a whole-number decimal, since DecimalPlaces is left at its default of
            // 0, so the cast loses nothing. The 3600000 maximum fits in an int. Example: 500 on IO
            // #2 writes S0CounterPeriodMs[1] = 500 and raises "ai2-s0-period".
            _Cfg.S0CounterPeriodMs[chan - 1] = (int)ctrl.Value;
            OnCfgChanged(cfgKey);
        }


        //  Samples_OnValueChanged event handler
        private void Samples_OnValueChanged(Object sender, EventArgs e)
        {
            NumericUpDown ctrl = sender as NumericUpDown;
            if (ctrl == null)
                return;

            int chan = int.Parse((string)ctrl.Parent.Tag);
            string cfgKey = $"ai{chan}-s0-samples";
            // Same scheme as the period. Example: 10 on IO #1 writes S0CounterSamples[0] = 10 and
            // raises "ai1-s0-samples".
            _Cfg.S0CounterSamples[chan - 1] = (int)ctrl.Value;
            OnCfgChanged(cfgKey);
        }

        //  OnSelctedIndexChanged event handler for UART Mode
        private void UartMode_OnSelctedIndexChanged(Object sender, EventArgs e)
        {
            ComboBox ctrl = sender as ComboBox;
            if (ctrl == null)
                return;

            int mode = ctrl.SelectedIndex;
            if (mode == -1)
                return;

            UartMode uartMode = GetUartModeFromIndex(mode);
            // The termination checkbox is shown only for RS485. Hiding it leaves
            // _Cfg.EnableTermination as it was.
            _ctrlEnableTermination.Visible = (uartMode == UartMode.RS485);
            _Cfg.UartMode = uartMode;

            // The UART settings use the fixed keys "UartMode" and "EnableTermination" rather than
            // the per-channel pattern.
            OnCfgChanged("UartMode");
        }

        //  CheckedChanged event handler for Enable Termination checkbox
        private void EnableTermination_CheckedChanged(Object sender, EventArgs e)
        {
            // Reads the checkbox field directly rather than sender. The handler also runs when
            // UpdateUI changes Checked.
            _Cfg.EnableTermination = _ctrlEnableTermination.Checked;
            OnCfgChanged("EnableTermination");
        }
    }
}
