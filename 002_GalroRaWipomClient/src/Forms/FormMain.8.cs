using System.Windows.Forms;


namespace GalroRa.WipomClient.Forms {

	public partial class FormMain : Form {
	}
}
