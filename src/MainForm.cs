/*
 * Updates and launches ObnelioCalc. About 1.5 s after the form opens, the timer runs one update:
 * the executable and its French and Italian resource DLLs are downloaded over HTTP into the
 * startup folder. Each download runs only if the previous one succeeded. If all succeed, the
 * program is started and this launcher exits. The language radio buttons pick the French or
 * Italian messages, and the proxy checkbox controls every request.
 */
using System;
using System.Configuration;
using System.Net;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace RenreTor
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// All downloads are written here, and the executable is launched from here.
		/// </summary>
		string 	m_strDirDest 			= System.Windows.Forms.Application.StartupPath;
		
		public MainForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			// A French UI culture selects French; any other culture selects Italian. The Italian
			// handler fires only when the Italian button becomes checked, so in the French case
			// the button keeps its French designer text.
			if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "fr-FR"){
				rbtnFrancais.Checked = true;
			}
			else{
				rbtnItalien.Checked = true;
			}
			this.Text += " - v" + System.Windows.Forms.Application.ProductVersion;
			// Replaces the designer's 1000 ms interval, so the first tick starts the automatic
			// update 1.5 s after construction.
			tmTimer.Interval = 1500;
			tmTimer.Enabled = true;
		}
		
		void TmTimerTick(object sender, EventArgs e)
		{
			// The timer is stopped first so the update-then-launch sequence runs only once.
			tmTimer.Enabled = false;
			// DoDownload returns true on failure, so the program is launched only after a full
			// successful update.
			if (!DoDownload()){
				OnBtnRunObnelioCalcClick(sender, e);
			}
		}		
	
		void OnBtnDownloadClick(object sender, EventArgs e)
		{
			DoDownload();
		}
		
		bool DoDownload(){
			bool bRetour 	= false;
			// File names are appended directly to this value, so it must end with a slash.
			string strUrlBase	= ConfigurationManager.AppSettings["UrlBase"];
			
			//*** Téléchargement ***
			
			txtInfos.Clear();
			txtInfos.AppendText("Transfert en cours:" + Environment.NewLine);
			txtInfos.Refresh();
			this.Cursor = Cursors.WaitCursor;
			progressBar.Value = progressBar.Minimum;
			// Three, to match the three PerformStep calls below.
			progressBar.Maximum = 3;
			progressBar.Show();
			this.Refresh();
			
			// A true result means failure and skips every later download, so the first failure
			// ends the chain.
			bRetour = DownloadFileHttp(strUrlBase + "ObnelioCalc.exe",					String.Empty,		"ObnelioCalc.exe");
			if (!bRetour){
				progressBar.PerformStep();
				progressBar.Refresh();
				bRetour = DownloadFileHttp(strUrlBase + "fr-FR/ObnelioCalc.resources.dll",	"fr-FR",	"ObnelioCalc.resources.dll");
			}
			if (!bRetour){
				progressBar.PerformStep();
				progressBar.Refresh();
				bRetour = DownloadFileHttp(strUrlBase + "it-IT/ObnelioCalc.resources.dll",		"it-IT",	"ObnelioCalc.resources.dll");
			}
			if (!bRetour){
				progressBar.PerformStep();
				progressBar.Refresh();
				//*** Package minimal éventuel
				if (!File.Exists(m_strDirDest + Path.DirectorySeparatorChar +"ObnelioCalc.exe.config")){
					DownloadFileHttp(strUrlBase + "ObnelioCalc.exe.config",		String.Empty,	"ObnelioCalc.exe.config");
				}
			}
			
			if (!bRetour){
				txtInfos.AppendText(((rbtnItalien.Checked) ?  "Finito" : "Terminé"));
			}else{
				txtInfos.AppendText(((rbtnItalien.Checked) ?  "Fail" : "Echec"));
			}
			
			this.Cursor = Cursors.Default;
			progressBar.Hide();
			return bRetour;
		}
		
		/// <summary>
		/// Returns true on failure and false on success. The file is written to a ".tmp" copy that
		/// replaces the target only after a complete transfer.
		/// </summary>
		bool DownloadFileHttp(string strFileSource, string strSousDir, string strFileDest){
			FileStream	fileStreamDest		= null;
			FileInfo 	fiFileDest			= null;
			bool 		bRetour				= false;
			
			HttpWebRequest 				WebRq;
			HttpWebResponse 			Response		= null;
			Stream						NetStream		= null;
			
			try{
				WebRq 							= (HttpWebRequest)WebRequest.Create(strFileSource);
				WebRq.MaximumAutomaticRedirections		= 4;
				// This limit is in kilobytes, so response headers are capped at 4 KB.
				WebRq.MaximumResponseHeadersLength		= 4;
				WebRq.KeepAlive 						= false;
				if (chkNoProxy.CheckState == CheckState.Checked){
					WebRq.Proxy	= null;
				}else{
					WebRq.Proxy = WebRequest.GetSystemWebProxy();
					WebRq.Proxy.Credentials = CredentialCache.DefaultCredentials;
				}
				WebRq.Method	= "GET";
	
				Response							= (HttpWebResponse)WebRq.GetResponse();
				NetStream							= Response.GetResponseStream();
				
				int 	nTailleTampon			= 1024;   // taille du tampon
				byte[] 	tampon					= new byte[nTailleTampon];
				int 	nBytesRead				= 0;   // compteur d’octets lus
				
				// An empty subfolder means the file goes straight into the startup folder.
				// Otherwise the subfolder, such as "fr-FR", is created if needed.
				if (strSousDir == string.Empty){
					fiFileDest						= new FileInfo(m_strDirDest + Path.DirectorySeparatorChar + strFileDest);
				}else{
					if (!Directory.Exists(m_strDirDest + Path.DirectorySeparatorChar + strSousDir)){
						Directory.CreateDirectory(m_strDirDest + Path.DirectorySeparatorChar + strSousDir);
					}
					fiFileDest						= new FileInfo(m_strDirDest + Path.DirectorySeparatorChar + strSousDir + Path.DirectorySeparatorChar + strFileDest);
				}
				
				// Téléchargement dans un fichier à part : le fichier en place n'est remplacé qu'une fois le transfert complet
				string	strFileTmp					= fiFileDest.FullName + ".tmp";
				fileStreamDest						= File.Create(strFileTmp, tampon.Length, FileOptions.WriteThrough);
				txtInfos.AppendText(strSousDir+  Path.DirectorySeparatorChar + fiFileDest.Name+ "...");
				while((nBytesRead = NetStream.Read(tampon, 0, nTailleTampon)) != 0){
					fileStreamDest.Write(tampon, 0, nBytesRead);
				}
				// ContentLength is -1 when the server sends no length, and then this check never
				// fires. Example: 5000 bytes announced but 3000 received throws, which is reported
				// as a failure.
				if (fileStreamDest.Length < Response.ContentLength){	// connexion coupée avant la fin annoncée
					throw new EndOfStreamException();
				}
				fileStreamDest.Flush();
				fileStreamDest.Close();
				// File.Delete does not throw when the file is absent, so a first install also
				// works.
				File.Delete(fiFileDest.FullName);
				File.Move(strFileTmp, fiFileDest.FullName);
			}
			catch(Exception e){
				// Any error, whether network, I/O or a truncated transfer, is shown and turned
				// into the failure flag.
				MessageBox.Show( ((rbtnItalien.Checked) ? "File " : "Fichier ") +strFileSource + Environment.NewLine + e.Message);
				bRetour							= true;
			}
			finally {
				 if (fileStreamDest != null){
					fileStreamDest.Close();
				 }
				 if (NetStream != null){
					NetStream.Close();
				 }
				 if (Response != null){
					Response.Close();
				 }
				 // Ends the "name..." progress line with Ok or Fail.
				 if (!bRetour){
				 	 txtInfos.AppendText("Ok" + Environment.NewLine);
				 }else{
				 	txtInfos.AppendText(((rbtnItalien.Checked) ? "Fail" : "Echec") + Environment.NewLine);
				 }
				 txtInfos.Refresh();
			}
			
			return bRetour;
		}
		
		void OnBtnRunObnelioCalcClick(object sender, EventArgs e)
		{
			if (File.Exists(m_strDirDest + Path.DirectorySeparatorChar +"ObnelioCalc.exe")){
				try{
					Process p			= new Process();
					p.StartInfo.FileName			= m_strDirDest + Path.DirectorySeparatorChar +"ObnelioCalc.exe";
					p.StartInfo.WorkingDirectory	= m_strDirDest;
					// Under Mono the process is started directly, without the shell and without a
					// window.
					if (IsMonoRunning()){
						p.StartInfo.CreateNoWindow	= true;
						p.StartInfo.UseShellExecute	= false;
					}
					// The launcher exits only when Start reports that a new process began.
					if (p.Start())
					{
						System.Windows.Forms.Application.Exit();
					}
				}catch(Exception ex){
					MessageBox.Show(ex.Message);
				}
			}else{
				txtInfos.AppendText(((rbtnItalien.Checked) ? "Il programma 'ObnelioCalc.exe' non è stato trovato" : "L'application 'ObnelioCalc.exe' n'a pas été trouvée") + Environment.NewLine);
			}

		}
		
		/// <summary>
		/// Only the Italian button is wired, but it also fires when it becomes unchecked, so
		/// choosing French restores the French caption.
		/// </summary>
		void OnRbtnItalienCheckedChanged(object sender, EventArgs e)
		{
			if (((RadioButton)sender).Checked){
				//************ Italien *************
				btnDownload.Text	= "Scarica l'aggionamento";
			}else{
				//************ Français *************
				btnDownload.Text	= "Télécharger la mise à jour";
			}
		}
		
		public bool IsMonoRunning()
		{
		    // The Mono runtime is detected by whether its "Mono.Runtime" type can be resolved.
		    Type type = Type.GetType("Mono.Runtime");
		    if (type != null)
		        return true;
		    return false;
		}
		
		
	}
}
