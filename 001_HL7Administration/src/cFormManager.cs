using System;
using System.Windows.Forms;
using System.Threading;
using HL7.Administration.Forms;

namespace HL7.Administration
{
    /// <summary>
    /// Singleton that builds one instance of each managed screen up front and reuses it. Screens
    /// keep their state between visits to the host panel.
    /// </summary>
    public class CFormManager
    {
        /// <summary>
        /// Created lazily by GetFormMgr without locking, so the first call must come from the UI
        /// thread, which also has to own the forms.
        /// </summary>
        private static CFormManager Instance = null;
        /// <summary>
        /// This is the panel that is contained by our main form.
        /// We use this to add our various, managed forms when the user
        /// performs commands.
        /// </summary>
        private Panel m_HostPanel;
        public ConnectionsFrm	m_ConnectionsFrm = null;
        public ReportsFrm m_ReportsFrm = null;
        public ConfigFrm	m_ConfigFrm = null;
        public ConEditFrm		m_ConEditFrm = null;
        public NewConnectFrm	m_NewConnectFrm = null;
        public FileCfgFrm		m_FileCfgFrm= null;
        public TcpCfgFrm		m_TcpCfgFrm = null;
        public ErrorManagementFrm m_ErrorManagmentFrm = null;
        public ReportLstFrm m_ReportLstFrm = null;
        ProgressFrm m_ProgressFrm = null;
        private FormBase m_CurrentForm = null;

        Thread timedProgress;
        int ProgressMeterActive;

        /// <summary>
        /// Adds the callback to every managed screen. Calling this twice subscribes it twice, so
        /// each status message is delivered twice.
        /// </summary>
        public void SetStatusCallBack(SetStatusDelegate CallBack)
        {
            m_ConnectionsFrm.mSetStatus += CallBack;
            m_ReportsFrm.mSetStatus += CallBack;
            m_ConfigFrm.mSetStatus += CallBack;
            m_ConEditFrm.mSetStatus += CallBack;
            m_NewConnectFrm.mSetStatus += CallBack;
            m_FileCfgFrm.mSetStatus += CallBack;
            m_TcpCfgFrm.mSetStatus += CallBack;
            m_ErrorManagmentFrm.mSetStatus += CallBack;
            m_ReportLstFrm.mSetStatus += CallBack;
        }

        /// <summary>
        /// Private constructor to prevent
        /// instantiation from outside this object.
        /// </summary>
        private CFormManager()
        {

            m_ConnectionsFrm = new ConnectionsFrm();
            m_ReportsFrm = new ReportsFrm();
            m_ConfigFrm = new ConfigFrm();
            m_ConEditFrm = new ConEditFrm();
            m_NewConnectFrm = new NewConnectFrm();
            m_FileCfgFrm = new FileCfgFrm();
            m_TcpCfgFrm = new TcpCfgFrm();
            m_ErrorManagmentFrm = new ErrorManagementFrm();
            m_ReportLstFrm = new ReportLstFrm();
            m_ProgressFrm = new ProgressFrm();
        }

        /// <summary>
        /// The progress form is a separate top-level window, so the panel-relative point is
        /// converted to screen coordinates. For example, a panel 600 high and a progress form 40
        /// high give Y = 560.
        /// </summary>
        public void StartProgressIndicator()
        {
            //Place the progress frame in the lower left
            //of the Commgr panel
            if (m_HostPanel != null)
            {
                int X = 0;
                int Y = m_HostPanel.Height - m_ProgressFrm.Height;
                System.Drawing.Point pt = new System.Drawing.Point(X, Y);
                m_ProgressFrm.Width = m_HostPanel.Width;
                //Set the location of the progress frame to the bottom of the host panel
                m_ProgressFrm.Location = m_HostPanel.PointToScreen(pt);
            }

            m_ProgressFrm.Show();
            // Lets the progress form paint before the caller starts blocking work on the UI
            // thread.
            Application.DoEvents();
            // The flag must be set before the thread starts, or the worker loop would exit at
            // once.
            System.Threading.Interlocked.Exchange(ref ProgressMeterActive, 1);
            timedProgress = new System.Threading.Thread(new System.Threading.ThreadStart(TimedProgressProc));
            timedProgress.IsBackground = true;
            timedProgress.Start();
        }

        /// <summary>
        /// Clears the flag first, then waits for the worker to leave its loop (at most about one
        /// sleep interval). This keeps UpdateProgress from running after Hide.
        /// </summary>
        public void StopProgressIndicator()
        {
            System.Threading.Interlocked.Exchange(ref ProgressMeterActive, 0);
            if (timedProgress != null)
                timedProgress.Join();
            m_ProgressFrm.Hide();
        }

        /// <summary>
        /// This is the separate thread worker that refreshes a display to indicate activity.
        /// It display while other actions are taking place.
        /// </summary>
        private void TimedProgressProc()
        {
            // Any exception ends the refresh loop quietly. StopProgressIndicator still works
            // afterward because the thread has already exited.
            try
            {
                while (ProgressMeterActive != 0)
                {
                    m_ProgressFrm.UpdateProgress();
                    Thread.Sleep(100);              //Wait 1/10th second
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Static get instance method.
        /// Returns a singleton instance of
        /// this object.
        /// </summary>
        public static CFormManager GetFormMgr()
        {
            if (Instance == null)
                Instance = new CFormManager();
            return Instance;
        }

        public void SetHostPanel(Panel p)
        {
            m_HostPanel = p;
        }

        /// <summary>
        /// This function sets the contents of the Host
        /// panel to the form passed in.  Before performing this operation
        /// the panel is cleared.  This convenience function allows the
        /// Host Panel to appear to perform SDI functionality where each
        /// add form replaces the form.
        /// </summary>
        public void SetHostPanelContent(FormBase frm)
        {
            // SetHostPanel must be called before any screen is shown.
            if (m_HostPanel == null)
            {
                throw new Exception("Invalid Host panel.  Null");
            }
            m_CurrentForm = frm;
            // Clear removes the previous screen without disposing it, which the reuse of cached
            // screens depends on. The spacer panels of the previous call are disposed.
            for (int i = m_HostPanel.Controls.Count - 1; i >= 0; i--)
                if (m_HostPanel.Controls[i].GetType() == typeof(Panel))
                    m_HostPanel.Controls[i].Dispose();
            m_HostPanel.Controls.Clear();

            //Add a buffer above and to the left of the display area
            Panel HeaderPanel = new Panel();
            HeaderPanel.Dock = DockStyle.Top;
            HeaderPanel.Location = new System.Drawing.Point(0, 0);
            HeaderPanel.Size = new System.Drawing.Size(32, 32);

            Panel LeftPanel = new Panel();
            LeftPanel.Dock = DockStyle.Left;
            LeftPanel.Location = new System.Drawing.Point(0, 32);
            LeftPanel.Size = new System.Drawing.Size(10, 32);

            // WinForms docks controls in reverse order of addition. HeaderPanel therefore takes
            // the full-width top 32 pixels, LeftPanel takes a 10-pixel strip below it, and the
            // form fills the rest.
            m_HostPanel.Controls.Add(frm);
            m_HostPanel.Controls.Add(LeftPanel);
            m_HostPanel.Controls.Add(HeaderPanel);

            frm.BackColor = m_HostPanel.BackColor;
            frm.Dock = DockStyle.Fill;
            frm.Visible = true;
            // Lets docking and painting finish so Initialize sees the final size.
            Application.DoEvents();
            frm.Initialize();
            frm.Focus();
        }

        public void SetCurrentFormHelpTopic(string Topic)
        {
            // Does nothing until a screen has been shown. The help path stays empty until
            // SetHelpPath is called.
            if (m_CurrentForm != null)
                m_CurrentForm.SetHelpTopic(m_HelpPath, Topic);
        }

        string m_HelpPath = "";
        public void SetHelpPath(string Path)
        {
            m_HelpPath = Path;
        }


    }
}
