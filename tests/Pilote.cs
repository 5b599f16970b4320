// Pilote des tests : lancé depuis un dossier temporaire, où pointe alors Application.StartupPath,
// il ouvre MainForm comme Program.Main, clique les contrôles nommés en arguments,
// écrit txtInfos sur la sortie après chacun et ferme les boîtes de message qui s'ouvrent.
using System;
using System.Text;
using System.Windows.Forms;

namespace RenreTor.Tests
{
	static class Pilote
	{
		[STAThread]
		static void Main(string[] args)
		{
			Console.OutputEncoding	= Encoding.UTF8;
			MainForm	form		= new MainForm();
			Control		txtInfos	= form.Controls.Find("txtInfos", true)[0];
			Timer		tmFermeture	= new Timer();
			tmFermeture.Interval	= 100;
			tmFermeture.Tick		+= delegate {
				foreach (Form f in Application.OpenForms){
					if (f != form){
						Console.WriteLine("MessageBox");
						f.Close();
						return;
					}
				}
			};
			form.Shown				+= delegate {
				tmFermeture.Start();
				foreach (string strNom in args){
					Control ctrl	= form.Controls.Find(strNom, true)[0];
					if (ctrl is RadioButton){
						((RadioButton)ctrl).PerformClick();
					}else{
						((Button)ctrl).PerformClick();
					}
					Console.WriteLine(txtInfos.Text);
				}
				form.Close();
			};
			Application.Run(form);
		}
	}
}
