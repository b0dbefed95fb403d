using System.Windows.Forms;
using GalroRa.Wipom;
using GalroRa.Wipom.Configuration;

namespace GalroRa.WipomClient.Forms
{
	public partial class FormTagInfo : Form
	{
		/// <summary>
		/// Add tag config form operation mode
		/// </summary>
		private enum OperationMode
		{
			Add = 0,///< add new tag
			Edit,	///< edit existing tag
			Duplicate ///< dublicating existing tag
		};
	}
}
