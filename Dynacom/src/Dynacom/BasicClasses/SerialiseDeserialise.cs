/*
 * Writes the instance's object graph to a file with BinaryFormatter and reads a graph back,
 * limiting which types a loaded file may name. Callers use saveConfFile and loadConfFile. Any
 * failure is logged, shown in a message box and reported as false or null. A failed load first
 * calls the overridable setToDefaultValues.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.IO;
using System.Runtime.Serialization;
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
				// FileMode.Create overwrites any existing file.
				using (FileStream fl = new FileStream(flName, FileMode.Create))
				{
					BinaryFormatter frmt = new BinaryFormatter();
					// Writes the derived runtime type and all its fields.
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
					// A disallowed type throws here and ends in the catch below.
					frmt.Binder = new SavedTypesBinder();
					return frmt.Deserialize(fl);
				}
			}
			catch (Exception ex)
			{
				Logger.Logger.Error(ex, "Deserialize");
				MessageBox.Show("Load file error: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
				// Resets this instance, while the caller still receives null.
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
			// A successful load returns a new object and leaves this instance unchanged.
			return deserialize(fileName);
		}

		public virtual void setToDefaultValues()
		{ }

		/// <summary>
		/// A file may name only this program's own types, enums, primitives, strings, decimals,
		/// dates, ArrayList, List and arrays of these; any other type fails the load.
		/// </summary>
		private sealed class SavedTypesBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = Type.GetType(typeName + ", " + assemblyName);
				// GetType yields null for an unresolvable name, which is rejected the same way.
				if (type == null || !isAllowed(type))
				{
					throw new SerializationException("Type not allowed in file: " + typeName);
				}
				return type;
			}

			private static bool isAllowed(Type type)
			{
				if (type.IsArray)
				{
					return isAllowed(type.GetElementType());
				}
				if (type.IsGenericType)
				{
					// Only List<T> passes among generics: List<int[]> passes via the array and
					// primitive checks, while Dictionary fails.
					return type.GetGenericTypeDefinition() == typeof(List<>) && isAllowed(type.GetGenericArguments()[0]);
				}
				return type.Assembly == typeof(SerialiseDeserialise).Assembly || type.IsEnum || type.IsPrimitive
					|| type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(ArrayList);
			}
		}
	}
}
