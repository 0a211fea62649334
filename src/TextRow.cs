namespace Google2u
{
	/// <summary>
	/// Une ligne d'une table de textes : le texte anglais ; les autres langues ne sont pas remplies.
	/// </summary>
	public class TextRow
	{
		public string _en;

		public TextRow(string en)
		{
			_en = en;
		}

		public string GetStringData(string langue)
		{
			if (langue == "en")
			{
				return _en;
			}
			return string.Empty;
		}
	}
}
