/*
 * Bundles a file's size, a tag position, a type code and a flow computer ID into one value type,
 * all set through its four-argument constructor.
 */
using System.Security.Cryptography;
using System.Windows;

namespace Dynacom.ConfigurationFile
{
	partial class ConfFileConverter
	{
		struct FileTypeData
		{
			public int fileSize;
			public int tagPosition;
			public uint fileType;
			public FlowComputer flowComputerID;

			public FileTypeData(int size, int position, uint type, FlowComputer fcompID)
			{
				fileSize = size;
				tagPosition = position;
				fileType = type;
				flowComputerID = fcompID;
			}
		}
	}
}
