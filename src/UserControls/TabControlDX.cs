using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace LANNOLOR.Amelia.SharedComponents.UserControls
{
    /// <summary>
    /// Tab Control that shows tab header colors based on tab page state.
    /// </summary>
    [Serializable]
    public class TabControlDX : XtraTabControl
    {
        #region Enums

        /// <summary>
        /// Possible controllable states of a tab in a tab control.
        /// </summary>
        public enum TabPageState
        {
            /// <summary>Valid tab page state</summary>
            Valid,
            /// <summary>Invalid tab page state</summary>
            Invalid,
            /// <summary>Disabled tab page state</summary>
            Disabled,
            /// <summary>Invisible tab page</summary>
            Invisible,
            /// <summary>Undefined State, only used in the getter method to indicate that the state is neither known to the control nor asking for.</summary>
            Undefined
        }

        #endregion

        #region Designer

        private IContainer components;

        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="TabControlDX"/> class.
        /// </summary>
        public TabControlDX()
        {
            // Initialize runs after InitializeComponent, so defaults are applied and tabs painted
            // on the built control.
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TabControlDX"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public TabControlDX(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            // The control is added to the container before initialization, so it is disposed with
            // that container.
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the tab header location.
        /// </summary>
        /// <value>The tab header location.</value>
        [Browsable(true), DefaultValue(DevExpress.XtraTab.TabHeaderLocation.Top), Category(@"Amelia Layout")]
        public TabHeaderLocation TabHeaderLocation
        {
            get { return HeaderLocation; }
            set { HeaderLocation = value; }
        }

        /// <summary>
        /// Gets the tab orientation.
        /// </summary>
        /// <value>The tab orientation.</value>
        [Browsable(true), DefaultValue(DevExpress.XtraTab.TabOrientation.Horizontal), Category(@"Amelia Layout")]
        public TabOrientation TabOrientation
        {
            get
            {
                return HeaderOrientation;
            }
            set
            {
                HeaderOrientation = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of tab when valid.
        /// </summary>
        /// <value>The color of tab when valid.</value>
        [Browsable(true), DefaultValue(typeof(System.Drawing.Color), @"ForestGreen"), Category(@"Amelia Layout")]
        public System.Drawing.Color ColorValid
        {
            // No initializer here; the ForestGreen default reaches the instance only through
            // Initialize copying the DefaultValue attribute. ColorInvalid gets OrangeRed the same
            // way.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the color of tab when invalid.
        /// </summary>
        /// <value>The color of tab when invalid.</value>
        [Browsable(true), DefaultValue(typeof(System.Drawing.Color), @"OrangeRed"), Category(@"Amelia Layout")]
        public System.Drawing.Color ColorInvalid
        {
            get;
            set;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Changes the state of a <paramref name="tabPage" />.
        /// </summary>
        /// <param name="tabPage">The tab page to set state.</param>
        /// <param name="tabPageState">The new state of the tab page.</param>
        public void SetTabPageState(XtraTabPage tabPage, TabPageState tabPageState)
        {
            // Any page can be given a state, even one not yet in TabPages. Every call repaints all
            // pages.
            _dicTabPageState[tabPage] = tabPageState;
            PaintTabs();
        }

        /// <summary>
        /// Gets the current state of a <paramref name="tabPage"/>.
        /// </summary>
        /// <param name="tabPage">The tab page to get state from.</param>
        /// <returns>Current state of the tab page.</returns>
        public TabPageState GetTabPageState(XtraTabPage tabPage)
        {
            TabPageState ret;
            // Undefined comes back only for pages never set and never visited by PaintTabs, which
            // records Valid for every page it paints.
            return _dicTabPageState.TryGetValue(tabPage, out ret) ? ret : TabPageState.Undefined;
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            // Set default value for all properties that has a defaultValue attribute
            var pds = TypeDescriptor.GetProperties(this);
            foreach (PropertyDescriptor pd in pds)
            {
                // Copies each DefaultValue attribute, inherited properties included, onto the
                // instance so runtime values match the designer defaults.
                var dv = (DefaultValueAttribute)pd.Attributes[typeof(DefaultValueAttribute)];
                if (dv != null)
                    pd.SetValue(this, dv.Value);
            }

            PaintTabs();
        }

        private void PaintTabs()
        {
            foreach (XtraTabPage page in TabPages)
            {
                // Pages without a state become Valid here and stay recorded, so GetTabPageState
                // then returns Valid rather than Undefined.
                if (!_dicTabPageState.ContainsKey(page))
                    _dicTabPageState[page] = TabPageState.Valid;

                // Invisible only hides the page, so its enabled flag and colours stay as the
                // previous state left them.
                switch (_dicTabPageState[page])
                {
                    case TabPageState.Invalid:
                        page.PageEnabled = true;
                        page.PageVisible = true;
                        // Invalid colours the inactive header's background and the active header's
                        // text.
                        page.Appearance.Header.BackColor = ColorInvalid;
                        page.Appearance.Header.Options.UseForeColor = false;
                        page.Appearance.Header.Options.UseBackColor = true;
                        page.Appearance.HeaderActive.ForeColor = ColorInvalid;
                        page.Appearance.HeaderActive.Options.UseForeColor = true;
                        break;
                    case TabPageState.Disabled:
                        page.PageEnabled = false;
                        page.PageVisible = true;
                        page.Appearance.Header.Options.UseForeColor = false;
                        page.Appearance.Header.Options.UseBackColor = false;
                        page.Appearance.HeaderActive.Options.UseForeColor = false;
                        break;
                    case TabPageState.Invisible:
                        page.PageVisible = false;
                        break;
                    // Valid and Undefined both end up here.
                    default:
                        page.PageEnabled = true;
                        page.PageVisible = true;
                        page.Appearance.Header.Options.UseForeColor = true;
                        page.Appearance.Header.Options.UseBackColor = false;
                        page.Appearance.HeaderActive.Options.UseForeColor = true;
                        page.Appearance.Header.ForeColor = ColorValid;
                        page.Appearance.HeaderActive.ForeColor = ColorValid;
                        break;
                }
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Keys are page instances. Entries are never removed here, even when a page leaves the
        /// control.
        /// </summary>
        private Dictionary<XtraTabPage, TabPageState> _dicTabPageState = new Dictionary<XtraTabPage, TabPageState>();
    }
}
