/*
 * Installer class that the setup runs as a custom action. Before installing, it warns if a running
 * process matches the name below. During Install, it runs the runtime's ngen.exe on the
 * application DLL that sits beside this assembly. After installing, it shows a closing message.
 * Rollback and Uninstall open a web page before passing control to the base installer. All message
 * boxes go through TopMostMessageBox so they appear above the setup window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Security.Permissions;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace NGenCustomAction
{
    /// <summary>
    /// RunInstaller(true) lets installation tools find this class and run it.
    /// </summary>
    [RunInstaller(true)]
    public class NGenCustomAction : Installer
    {
        private System.ComponentModel.IContainer components;

        public NGenCustomAction()
        {
            InitializeComponent();

            this.AfterInstall += new InstallEventHandler(NGenCustomAction_AfterInstall);
            this.BeforeInstall += new InstallEventHandler(NGenCustomAction_BeforeInstall);
        }

        private void NGenCustomAction_BeforeInstall(object sender, InstallEventArgs e)
        {
            // Any failure while listing processes or showing the box is swallowed, so the warning
            // can never stop setup.
            try
            {
                Process[] procs = Process.GetProcessesByName("POWERPNT");
                // The box only informs the user. After OK, setup continues whether or not the
                // process was closed.
                if (procs.Length > 0)
                {
                    TopMostMessageBox.TopMostMessageBox.Show("Please close PowerPoint before continuing.  Once you have closed all open instances of PowerPoint, click OK to continue.", "MelneRia Setup", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            catch { }
        }

        private void NGenCustomAction_AfterInstall(object sender, InstallEventArgs e)
        {
            TopMostMessageBox.TopMostMessageBox.Show("Setup is almost finished.\n\nOnce setup is complete, close setup and launch PowerPoint to start using MelneRia!", "MelneRia Setup", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        [SecurityPermission(SecurityAction.Demand)]
        public override void Install(System.Collections.IDictionary stateSaver)
        {
            // base.Install raises BeforeInstall and AfterInstall, so both handler messages appear
            // before ngen runs below.
            base.Install(stateSaver);

            //Invoke NGEN programmatically
            var ngenFramework = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory();
            // The ngen.exe used belongs to the same runtime folder as the CLR running this
            // installer.
            string ngenPath = System.IO.Path.Combine(ngenFramework, "ngen.exe");

            using Process p = new Process();
            p.StartInfo.FileName = ngenPath;

            string customActionDLL = Context.Parameters["assemblypath"];
            // TrimEnd removes trailing characters found in that name's character set. For a path
            // ending in "\NGenCustomAction.dll", trimming stops at the backslash, leaving the
            // folder with its separator.
            customActionDLL = customActionDLL.TrimEnd("NGenCustomAction.dll".ToCharArray());

            p.StartInfo.CreateNoWindow = true;
            // Running the exe without the shell lets CreateNoWindow hide ngen's console.
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.Arguments = "install \"" + customActionDLL + "MelneRia.dll\"";
            p.Start();
            // This blocks until ngen exits. The exit code is not read, so an ngen failure does not
            // fail the install.
            p.WaitForExit();
        }

        [SecurityPermission(SecurityAction.Demand)]
        public override void Commit(System.Collections.IDictionary savedState)
        {
            base.Commit(savedState);

        }

        [SecurityPermission(SecurityAction.Demand)]
        public override void Rollback(System.Collections.IDictionary savedState)
        {
            // The address is opened through the shell's default handler before the base rollback
            // runs.
            Process.Start("http://www.product-site.example/fwlinkuninstall.aspx");

            base.Rollback(savedState);
        }

        [SecurityPermission(SecurityAction.Demand)]
        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            Process.Start("http://www.product-site.example/fwlinkuninstall.aspx");

            base.Uninstall(savedState);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
