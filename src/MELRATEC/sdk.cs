/*
 * Declares ad sizes, config file extensions and app stores as enums. The extension strings are
 * repeated both as Description attributes and as constants.
 */
namespace MELRATEC.Enums
{
	public enum AdSize
	{
		None = -1,
		Banner = 0,
		Square = 4
	}

	public enum FileExtension
	{
		[System.ComponentModel.Description("Default")]
		Default,

		[System.ComponentModel.Description(".xml")]
		Xml,

		[System.ComponentModel.Description(".json")]
		Json
	}
	
	
	public enum Store
	{
		None,
		Itunes,
		Amazon,
		GooglePlay
	};
}

namespace MELRATEC.Constants
{
	public static class FileExtensionConstant
	{
		public const string XML_FORMAT = ".xml";
		public const string JSON_FORMAT = ".json";
	}
	

}
