/*
 * Runs RenreTor.exe, or the test assembly whose entry point opens MainForm and clicks controls, as
 * a separate process from a fresh temporary folder. It then checks the files left in that folder,
 * the text the process printed, and the trace that ObnelioCalc writes when it is launched. Servir
 * serves the files over HTTP with python3 on a free loopback port. Lancer copies the executables
 * and writes a config that points UrlBase at that server. Dispose stops the server and deletes the
 * folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace RenreTor.Tests
{
	// Chaque test a son dossier de programme temporaire et, au besoin, le serveur stand-in sur un port libre
	public class DossierTests : IDisposable
	{
		static readonly string		s_strBin		= AppDomain.CurrentDomain.BaseDirectory + "/";
		/// <summary>
		/// Resolved four levels up from the output folder; its disk/ObnelioCalc subfolder holds the
		/// files the server offers.
		/// </summary>
		static readonly string		s_strStubs		= Path.GetFullPath(s_strBin + "../../../../stubs");
		static readonly string		s_strPilote		= Path.GetFileName(typeof(DossierTests).Assembly.Location);
		/// <summary>
		/// Relative paths, used both inside the program folder and under disk/ObnelioCalc on the
		/// server; two of them are satellite resource assemblies in culture folders.
		/// </summary>
		static readonly string[]	s_strFichiers	= { "ObnelioCalc.exe", "fr-FR/ObnelioCalc.resources.dll", "it-IT/ObnelioCalc.resources.dll", "ObnelioCalc.exe.config" };
		/// <summary>
		/// xUnit creates one instance per test, so each test gets its own randomly named folder and
		/// no files are shared.
		/// </summary>
		readonly string				m_strDir		= Directory.CreateDirectory(Path.GetTempPath() + Path.GetRandomFileName()).FullName;
		Process						m_pServeur;
		
		public void Dispose()
		{
			// Null when the test never called Servir.
			if (m_pServeur != null){
				m_pServeur.Kill();
			}
			Directory.Delete(m_strDir, true);
		}
		
		string Servir(string strRacine)
		{
			// Port 0 lets the OS choose a free port; the listener is stopped right away so python3
			// can bind that port.
			TcpListener	ecoute	= new TcpListener(IPAddress.Loopback, 0);
			ecoute.Start();
			int			nPort	= ((IPEndPoint)ecoute.LocalEndpoint).Port;
			ecoute.Stop();
			m_pServeur			= Process.Start("python3", "-m http.server --bind 127.0.0.1 " + nPort + " --directory " + strRacine);
			// Polls up to 100 times, 100 ms apart (about 10 s), until a connection succeeds; if
			// none does, the loop just ends and the test fails later.
			for (int i = 0; i < 100; i++){
				try{
					new TcpClient("127.0.0.1", nPort).Close();
					break;
				}catch(SocketException){
					Thread.Sleep(100);
				}
			}
			// The URL ends with a slash so that file names such as fr-FR/ObnelioCalc.resources.dll
			// can be appended.
			return "http://127.0.0.1:" + nPort + "/disk/ObnelioCalc/";
		}
		
		// Lance strExe depuis le dossier du test, avec UrlBase pointée sur strUrlBase ; renvoie sa sortie
		string Lancer(string strExe, string strUrlBase, string strArgs)
		{
			// Copied in every case, also when strExe is the test assembly, because that assembly
			// creates MainForm.
			File.Copy(s_strBin + "RenreTor.exe", m_strDir + "/RenreTor.exe", true);
			File.Copy(s_strBin + strExe, m_strDir + "/" + strExe, true);
			// Rewrites the config on every launch; an empty strUrlBase is passed by tests that
			// never download.
			File.WriteAllText(m_strDir + "/" + strExe + ".config", "<configuration><appSettings><add key=\"UrlBase\" value=\"" + strUrlBase + "\" /></appSettings></configuration>");
			// UTF-8 output decoding matches Console.OutputEncoding set by the test assembly, so
			// accented status texts compare correctly.
			ProcessStartInfo	psi	= new ProcessStartInfo(m_strDir + "/" + strExe, strArgs) { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
			using (Process p = Process.Start(psi)){
				// After 30 s the process is killed before the assert fails, so it does not keep
				// files open in the folder.
				bool	bFini	= p.WaitForExit(30000);
				if (!bFini){
					p.Kill();
				}
				Assert.True(bFini, strExe + " " + strArgs + " ne s'est pas terminé");
				// Trim drops the final newline, so EndsWith checks the last status written.
				return p.StandardOutput.ReadToEnd().Trim();
			}
		}
		
		// Le stand-in d'ObnelioCalc, une fois lancé, écrit son dossier de travail dans ObnelioCalc.trace
		void AttendreObnelioCalc()
		{
			FileInfo	fiTrace	= new FileInfo(m_strDir + "/ObnelioCalc.trace");
			// ObnelioCalc is started without being awaited, so the trace is polled for about 10 s
			// until it exists and is not empty.
			for (int i = 0; i < 100 && !(fiTrace.Exists && fiTrace.Length > 0); i++){
				Thread.Sleep(100);
				fiTrace.Refresh();
			}
			// The recorded working directory must be the test folder.
			Assert.Equal(m_strDir, File.ReadAllText(fiTrace.FullName).Trim());
		}
		
		// Dépose le fichier strFichier du serveur stand-in dans strDossier
		void Deposer(string strFichier, string strDossier)
		{
			FileInfo	fiDest	= new FileInfo(strDossier + "/" + strFichier);
			fiDest.Directory.Create();
			// File.Copy without overwrite throws if the file is already there.
			File.Copy(s_strStubs + "/disk/ObnelioCalc/" + strFichier, fiDest.FullName);
		}
		
		[Fact]
		public void MiseAJourAuDemarrage_TelechargeLanceObnelioCalcEtQuitte()
		{
			// No arguments: RenreTor.exe updates on its own at startup, and its output is ignored.
			Lancer("RenreTor.exe", Servir(s_strStubs), "");
			foreach (string strFichier in s_strFichiers){
				Assert.True(File.Exists(m_strDir + "/" + strFichier), strFichier);
			}
			AttendreObnelioCalc();
		}
		
		[Fact]
		public void BoutonTelecharger_RapatrieLesFichiersSansRemplacerLaConfigPresente()
		{
			string	strUrlBase	= Servir(s_strStubs);
			Assert.EndsWith("Terminé", Lancer(s_strPilote, strUrlBase, "rbtnFrancais btnDownload"));
			foreach (string strFichier in s_strFichiers){
				Assert.Equal(File.ReadAllBytes(s_strStubs + "/disk/ObnelioCalc/" + strFichier), File.ReadAllBytes(m_strDir + "/" + strFichier));
			}
			// Marks the local config so the second download can be checked to leave it unchanged.
			File.WriteAllText(m_strDir + "/ObnelioCalc.exe.config", "locale");
			Assert.EndsWith("Finito", Lancer(s_strPilote, strUrlBase, "rbtnItalien btnDownload"));
			Assert.Equal("locale", File.ReadAllText(m_strDir + "/ObnelioCalc.exe.config"));
		}
		
		[Fact]
		public void FichierAbsentDuServeur_EchecSansFichierSuivantNiLancement()
		{
			foreach (string strFichier in s_strFichiers){
				// The fr-FR resource is left off the server, so a download gets ObnelioCalc.exe
				// and then fails.
				if (!strFichier.StartsWith("fr-FR")){
					Deposer(strFichier, m_strDir + "/serveur/disk/ObnelioCalc");
				}
			}
			string	strSortie	= Lancer(s_strPilote, Servir(m_strDir + "/serveur"), "rbtnFrancais btnDownload rbtnItalien btnDownload");
			Assert.Contains("MessageBox", strSortie);
			Assert.Contains("Echec", strSortie);
			// The Italian attempt fails too, and its status is the last one printed.
			Assert.EndsWith("Fail", strSortie);
			Assert.True(File.Exists(m_strDir + "/ObnelioCalc.exe"));
			Assert.False(Directory.Exists(m_strDir + "/it-IT"));
			Assert.False(File.Exists(m_strDir + "/ObnelioCalc.exe.config"));
			// No trace means ObnelioCalc was not launched after the failure.
			Assert.False(File.Exists(m_strDir + "/ObnelioCalc.trace"));
		}
		
		[Fact]
		public void ConnexionCoupee_EchecEtProgrammeEnPlaceIntact()
		{
			File.WriteAllText(m_strDir + "/ObnelioCalc.exe", "en place");
			// This server announces a 100000-byte body but sends only the 5 bytes of "debut" and
			// then closes, which cuts off the download.
			TcpListener	ecoute	= new TcpListener(IPAddress.Loopback, 0);
			ecoute.Start();
			new Thread(() => {
				using (TcpClient client = ecoute.AcceptTcpClient()){
					client.GetStream().Read(new byte[4096], 0, 4096);
					byte[]	reponse	= Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 100000\r\n\r\ndebut");
					client.GetStream().Write(reponse, 0, reponse.Length);
				}
				ecoute.Stop();
			}) { IsBackground = true }.Start();
			Assert.EndsWith("Echec", Lancer(s_strPilote, "http://127.0.0.1:" + ((IPEndPoint)ecoute.LocalEndpoint).Port + "/", "rbtnFrancais btnDownload"));
			// A cut-off download must not overwrite the file already in place.
			Assert.Equal("en place", File.ReadAllText(m_strDir + "/ObnelioCalc.exe"));
		}
		
		[Fact]
		public void BoutonObnelioCalc_LanceLeProgrammeDuDossier()
		{
			Deposer("ObnelioCalc.exe", m_strDir);
			// No download happens here, so UrlBase is empty.
			Lancer(s_strPilote, "", "btnRunObnelioCalc");
			AttendreObnelioCalc();
		}
		
		[Fact]
		public void BoutonObnelioCalc_Absent_LeDitDansLaLangueChoisie()
		{
			// Each click prints txtInfos, so the French message and then the Italian one appear on
			// separate lines.
			Assert.EndsWith("L'application 'ObnelioCalc.exe' n'a pas été trouvée" + Environment.NewLine + "Il programma 'ObnelioCalc.exe' non è stato trovato",
				Lancer(s_strPilote, "", "rbtnFrancais btnRunObnelioCalc rbtnItalien btnRunObnelioCalc"));
		}
	}
}
