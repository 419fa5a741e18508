/*
 * Keeps one public static unsigned number, shared by all callers and zero until assigned.
 */
using System.Windows.Forms;

namespace GALVEFEN.Translates
{
	public class Translates
	{
		#region Local Definitions
		// translate program index
		public static uint uiTranslateProgram;
		#endregion
	}
}
