using System;
using System.Windows.Forms;

namespace RenreTor
{
	sealed class Program
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment for clipboard and common dialogs.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			//EnableVisualStyles()
			//Cette méthode, issue de l'espace de noms System.Windows.Forms,
			//permet d'activer le style visuel préféré du système d'exploitation pour l'application.
			//Un style visuel contrôle principalement l'apparence des contrôles.
			Application.EnableVisualStyles();
			//SetCompatibleTextRenderingDefault()
			//Cette méthode, issue de l'espace de noms System.Windows.Forms,
			//permet de définir la valeur par défaut de la propriété UseCompatibleTextRendering
			//pour toutes les classes qui ont une propriété publique de ce nom.
			//Après l'avoir appelée, toutes les nouveaux contrôles que vous créez auront leur
			//propriété UseCompatibleTextRendering initialisée à la valeur de ce booléen.
			Application.SetCompatibleTextRenderingDefault(false);
			// Both settings above must be applied before this first window is created, or
			// SetCompatibleTextRenderingDefault throws.
			Application.Run(new MainForm());
		}
	}
}
