using System.Windows.Forms;

namespace SOLLAVEX.CRM
{
	/// <summary>
	/// Base of every plug-in's configuration control: the host shows it, listens to Changed and
	/// calls Save when the user confirms.
	/// </summary>
	public class PluginConfigurationControl : UserControl, IConfigurationControl
	{
		public event ChangedHandler Changed;

		/// <summary>
		/// Writes the control's values to the settings; each plug-in's control overrides it.
		/// </summary>
		public virtual void Save()
		{
		}

		/// <summary>
		/// Raises Changed, if anyone listens.
		/// </summary>
		protected void notifyControlChanged()
		{
			if (Changed != null)
			{
				Changed();
			}
		}
	}
}
