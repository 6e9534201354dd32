/*
 * Contract for a configuration editor that signals edits through Changed and persists them on
 * Save.
 */
namespace SOLLAVEX.CRM
{
	public delegate void ChangedHandler();

	public interface IConfigurationControl
	{
		event ChangedHandler Changed;
		void Save();
	}
}
