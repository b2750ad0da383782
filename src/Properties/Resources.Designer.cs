namespace Zalvatec.Properties
{
	/// <summary>
	/// Strongly typed access to Properties/Resources.resx.
	/// </summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new global::System.Resources.ResourceManager("Zalvatec.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		/// <summary>
		/// The question asked when the map grid's start coordinates came out below 1.
		/// </summary>
		internal static string text_convert_mapgrid_values
		{
			get { return ResourceManager.GetString("text_convert_mapgrid_values"); }
		}

		internal static global::System.Drawing.Bitmap infantry_mechanized
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("infantry_mechanized"); }
		}
	}
}
