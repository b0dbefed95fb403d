/*
 * Edits an FX30 peripherals config through a UART mode drop-down and a termination checkbox. User
 * edits are written straight into _Cfg, and then CfgChanged is raised with the name of the changed
 * property. UpdateUI goes the other way, copying _Cfg into the controls. The load handler and
 * UpdateUI(cfg) set a flag around that copy, so the control handlers that fire during it update
 * _Cfg but raise no event.
 */
using GalroRa.Wipom.Configuration;
using GalroRa.WipomClient.Helpers.Events;
using System;
using System.Windows.Forms;

namespace GalroRa.WipomClient.Forms.PeripheralTab
{
    public partial class WiPOMLinuxFX30 : UserControl
    {
        private FX30PeripheralsConfig _Cfg;
        /// <summary>
        /// Only stops CfgChanged from being raised; the handlers still run and still write to _Cfg
        /// and toggle the checkbox visibility.
        /// </summary>
        private bool _DisableCfgChangedEvent = false;

        public WiPOMLinuxFX30(FX30PeripheralsConfig cfg)
        {
            _Cfg = cfg;
            InitializeComponent();
        }

        public event FX30CfgChangedEventHandler CfgChanged;

        private void OnCfgChanged(string name) => OnCfgChanged(new FX30CfgChangedEventArgs(name, _Cfg));

        private void OnCfgChanged(FX30CfgChangedEventArgs e)
        {
            if (_DisableCfgChangedEvent)
                return;
            CfgChanged?.Invoke(this, e);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            _DisableCfgChangedEvent = true;
            UpdateUI();
            _DisableCfgChangedEvent = false;
        }

        public void UpdateUI(FX30PeripheralsConfig cfg)
        {
            _Cfg = cfg;
            _DisableCfgChangedEvent = true;
            UpdateUI();
            _DisableCfgChangedEvent = false;
        }

        /// <summary>
        /// Called directly, this sets no suppression flag, so any control value it changes raises
        /// CfgChanged.
        /// </summary>
        public void UpdateUI()
        {
            _ctrlUartMode.SelectedIndex = GetIndexForUartMode(_Cfg.UartMode);
            _ctrlEnableTermination.Checked = _Cfg.EnableTermination;
        }

        /// <summary>
        /// The indices must match the order of the combo items, RS485 then RS232; any other mode
        /// falls back to 0 (RS485).
        /// </summary>
        private int GetIndexForUartMode(FX30PeripheralsConfig.FX30UartMode uartMode)
        {
            int idx = 0;
            switch (uartMode)
            {
                case FX30PeripheralsConfig.FX30UartMode.RS485:
                    idx = 0;
                    break;
                case FX30PeripheralsConfig.FX30UartMode.RS232:
                    idx = 1;
                    break;
            }

            return idx;
        }

        /// <summary>
        /// Inverse of GetIndexForUartMode; any index other than 0 or 1 throws.
        /// </summary>
        private FX30PeripheralsConfig.FX30UartMode GetUartModeFromIndex(int idx)
        {
            FX30PeripheralsConfig.FX30UartMode uartMode = FX30PeripheralsConfig.FX30UartMode.RS485;
            switch (idx)
            {
                case 0:
                    uartMode = FX30PeripheralsConfig.FX30UartMode.RS485;
                    break;
                case 1:
                    uartMode = FX30PeripheralsConfig.FX30UartMode.RS232;
                    break;
                default:
                    throw new Exception("Unknow index value for Uart Mode Function");
            }
            return uartMode;
        }

        private void UartMode_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(sender is ComboBox cbx))
                return;

            int idx = cbx.SelectedIndex;
            // -1 means nothing is selected, so there is no mode to store.
            if (-1 == idx)
                return;

            var uartMode = GetUartModeFromIndex(idx);
            // Termination is offered only for RS485; the checkbox is hidden for RS232 but its
            // stored value is left as it is.
            _ctrlEnableTermination.Visible = (uartMode == FX30PeripheralsConfig.FX30UartMode.RS485);
            _Cfg.UartMode = uartMode;
            OnCfgChanged(nameof(FX30PeripheralsConfig.UartMode));
        }

        private void EnableTermination_CheckedChanged(object sender, EventArgs e)
        {
            _Cfg.EnableTermination = _ctrlEnableTermination.Checked;
            OnCfgChanged(nameof(FX30PeripheralsConfig.EnableTermination));
        }

    }
}
