// Stand-in d'ObnelioCalc, qui n'est pas sur ces machines : une fois lancé,
// il laisse une trace, son dossier de travail, dans ObnelioCalc.trace de ce dossier.
using System;
using System.IO;

namespace ObnelioCalc
{
	static class Program
	{
		static void Main()
		{
			File.WriteAllText("ObnelioCalc.trace", Environment.CurrentDirectory + Environment.NewLine);
		}
	}
}
