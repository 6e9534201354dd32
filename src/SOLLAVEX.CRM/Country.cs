namespace SOLLAVEX.CRM
{
	/// <summary>
	/// One entry of the activation form's country list: the combo box shows the name, activation
	/// sends the code.
	/// </summary>
	public class Country
	{
		private string code;
		private string name;

		public Country(string code, string name)
		{
			this.code = code;
			this.name = name;
		}

		public string Code
		{
			get => code;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
