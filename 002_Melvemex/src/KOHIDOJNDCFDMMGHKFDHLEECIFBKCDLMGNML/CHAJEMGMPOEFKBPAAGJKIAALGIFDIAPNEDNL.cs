using Melvemex.Core.Runtime;

namespace KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML
{
	/// <summary>
	/// Reports the named progress steps of ProgressScope: a step is announced when it starts, each
	/// change of its message is passed on, and its end is announced; all go to the add-in's log.
	/// </summary>
	public class CHAJEMGMPOEFKBPAAGJKIAALGIFDIAPNEDNL
	{
		private static CHAJEMGMPOEFKBPAAGJKIAALGIFDIAPNEDNL instance;

		public static CHAJEMGMPOEFKBPAAGJKIAALGIFDIAPNEDNL MAFBLDNPKDNCDNPDCEECFFOOLAIJLDKOGFNJ()
		{
			if (instance == null)
			{
				instance = new CHAJEMGMPOEFKBPAAGJKIAALGIFDIAPNEDNL();
			}
			return instance;
		}

		public void OGCPFCFNNDIAFENDOBKAKNJOPNJIIHKIENKH(string name)
		{
			Log.Info(nameof(ProgressScope), $"{name}: started");
		}

		public void NGNDPNAMKEHKFJBKMALKDEPDNHDNCIKJJEBO(string name, string message)
		{
			Log.Info(nameof(ProgressScope), $"{name}: {message}");
		}

		public void PCKHJBHFKDCPJDBAEKLENHHNIPLHGHGPEAJD(string name)
		{
			Log.Info(nameof(ProgressScope), $"{name}: finished");
		}
	}
}
