using System;
using System.Windows;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Logger;

namespace Dynacom.BasicClasses
{
	[Serializable]
	public class SerialiseDeserialise
	{
		private bool serialize(string flName)
		{
			try
			{
				using (FileStream fl = new FileStream(flName, FileMode.Create))
				{
					BinaryFormatter frmt = new BinaryFormatter();
					// Writes the runtime type of this object, so every derived class needs its own
					// [Serializable], because the attribute is not inherited.
					frmt.Serialize(fl, this);
				}
			}
			catch (Exception ex)
			{
				Logger.Logger.Error(ex, "Serialize");
				MessageBox.Show("Save file error: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
				return false;
			}
			return true;
		}

		private object deserialize(string flName)
		{
			try
			{
				using (FileStream fl = new FileStream(flName, FileMode.Open))
				{
					BinaryFormatter frmt = new BinaryFormatter();
					return frmt.Deserialize(fl);
				}
			}
			catch (Exception ex)
			{
				Logger.Logger.Error(ex, "Deserialize");
				MessageBox.Show("Load file error: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
				// On any load failure this instance falls back to its defaults and null is
				// returned, so callers must check for null.
				setToDefaultValues();
				return null;
			}
		}

		public bool saveConfFile(string fileName)
		{
			return serialize(fileName);
		}

		public object loadConfFile(string fileName)
		{
			return deserialize(fileName);
		}

		public virtual void setToDefaultValues()
		{ }
	}
}
