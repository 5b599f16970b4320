/*
 * Builds MainForm inside the test process and checks which language radio button it starts with,
 * based on the thread's UI culture, the title text, and the download button text after each
 * language click.
 */
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RenreTor.Tests
{
	// La fenêtre seule, dans le processus des tests : rien n'y touche au dossier du programme
	public class MainFormTests
	{
		[Theory]
		[InlineData("fr-FR",	"rbtnFrancais",	"Télécharger la mise à jour")]
		[InlineData("en-US",	"rbtnItalien",	"Scarica l'aggionamento")]
		public void Demarrage_LangueSelonLaCultureEtVersionDansLeTitre(string strCulture, string strRadio, string strTexte)
		{
			// The UI culture is restored in finally because the thread is shared with other tests.
			CultureInfo	ciAvant						= Thread.CurrentThread.CurrentUICulture;
			Thread.CurrentThread.CurrentUICulture	= new CultureInfo(strCulture);
			try{
				using (MainForm form = new MainForm()){
					Assert.True(((RadioButton)form.Controls.Find(strRadio, true)[0]).Checked);
					Assert.Equal(strTexte, form.Controls.Find("btnDownload", true)[0].Text);
					Assert.Equal("RenreTor - v1.0.0", form.Text);
				}
			}finally{
				Thread.CurrentThread.CurrentUICulture	= ciAvant;
			}
		}
		
		[Fact]
		public void ChoixDeLaLangue_ChangeLeTexteDuBoutonDeTelechargement()
		{
			using (MainForm form = new MainForm()){
				// French is clicked first, then Italian, so each click visibly changes the text
				// whatever the starting culture.
				Control	btnDownload	= form.Controls.Find("btnDownload", true)[0];
				((RadioButton)form.Controls.Find("rbtnFrancais", true)[0]).PerformClick();
				Assert.Equal("Télécharger la mise à jour", btnDownload.Text);
				((RadioButton)form.Controls.Find("rbtnItalien", true)[0]).PerformClick();
				Assert.Equal("Scarica l'aggionamento", btnDownload.Text);
			}
		}
	}
}
