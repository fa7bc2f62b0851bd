namespace HL7.Administration
{
	/// <summary>
	/// Names of the core products and of the settings that hold them; the product names also
	/// name the folders of the log path.
	/// </summary>
	internal class Resource
	{
		public const string CoreProduct = "CoreProduct";
		public const string Quadero = "Quadero";
		public const string QuaderoVersion = "QuaderoVersion";
		public const string Welnenix = "Welnenix";
		public const string WelnenixVersion = "WelnenixVersion";
		public const string HL7 = "HL7";
	}
}
