/*
 * Reads and writes the project, the rain statistic, chart data and company data as XML files
 * through one shared instance. Each Serialize method opens an XmlTextWriter in UTF-8 on the target
 * file and builds an XmlSerializer for its root type plus the derived element types from
 * getExtraTypes. It then writes and reports success as a bool. Each Deserialize method checks that
 * the file exists, reads it with a resolver-free XmlTextReader using the same type list, and
 * returns the object or null. Exceptions are caught and shown in a message box instead of
 * propagating, and finally closes any writer or reader that was opened.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Windows;

public class VsxSerialization
{
	private VsxSerialization()
	{
	}

	/// <summary>
	/// Created on first access and kept in the static _instance; with a private constructor this
	/// property is the only way to get an instance.
	/// </summary>
	public static VsxSerialization Current
	{
		get
		{
			if (_instance == null)
			{
				_instance = new VsxSerialization();
			}
			return _instance;
		}
	}

	public bool SerializeObject(VsxMainProjectXmlSer currentObject, string fileName)
   	{
   		// Declared outside try so that finally can close it. It stays null if opening the file
   		// throws, which the null check in finally handles.
   		XmlTextWriter writer = null;
   		bool bReturn = false;
		try
		{
			// Open the file.
			writer = new XmlTextWriter(fileName, System.Text.Encoding.UTF8);
			
			// sonst wird nur das der Basisklasse serialisiert.
			System.Type[] extraTypes = getExtraTypes();


			// Write the data.
			XmlSerializer ser = new XmlSerializer(typeof(VsxMainProjectXmlSer), extraTypes);
			// Exceptions from opening, building the serializer or writing all end in the catch
			// below, so callers only see false.
			ser.Serialize(writer, currentObject);
			bReturn = true;
		}
		catch (Exception exc)
		{
			MessageBox.Show(string.Format("Serialisierung fehlgeschlagen.\r\nFehler: {0}",
					exc.Message), "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
		}
		finally
		{
			if (writer != null)
				writer.Close();
		}
		return bReturn;
	}

	/// <summary>
	/// Same steps as SerializeObject, with VsxRegenDatenKostraXmlSer as the root type.
	/// </summary>
	public bool SerializeKostraRegendaten(VsxRegenDatenKostraXmlSer currentObject, string fileName)
   	{
   		XmlTextWriter writer = null;
   		bool bReturn = false;
		try
		{
			// Open the file.
			writer = new XmlTextWriter(fileName, System.Text.Encoding.UTF8);
			
			// sonst wird nur das der Basisklasse serialisiert.
			System.Type[] extraTypes = getExtraTypes();


			// Write the data.
			XmlSerializer ser = new XmlSerializer(typeof(VsxRegenDatenKostraXmlSer), extraTypes);
			ser.Serialize(writer, currentObject);
			bReturn = true;
		}
		catch (Exception exc)
		{
			MessageBox.Show(string.Format("Serialisierung fehlgeschlagen.\r\nFehler: {0}",
					exc.Message), "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
		}
		finally
		{
			if (writer != null)
				writer.Close();
		}
		return bReturn;
	}

	/// <summary>
	/// Same steps with VsxChartDataXmlSer as the root type; XmlTextWriter overwrites an existing
	/// file at fileName.
	/// </summary>
	public bool SerializeChartData(VsxChartDataXmlSer currentObject, string fileName)
   	{
   		XmlTextWriter writer = null;
   		bool bReturn = false;
		try
		{
			// Open the file.
			writer = new XmlTextWriter(fileName, System.Text.Encoding.UTF8);
			
			// sonst wird nur das der Basisklasse serialisiert.
			System.Type[] extraTypes = getExtraTypes();


			// Write the data.
			XmlSerializer ser = new XmlSerializer(typeof(VsxChartDataXmlSer), extraTypes);
			ser.Serialize(writer, currentObject);
			bReturn = true;
		}
		catch (Exception exc)
		{
			MessageBox.Show(string.Format("Serialisierung fehlgeschlagen.\r\nFehler: {0}",
					exc.Message), "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
		}
		finally
		{
			if (writer != null)
				writer.Close();
		}
		return bReturn;
	}

	/// <summary>
	/// Takes no file name: it writes to m_fileNameFirmendaten, a relative name resolved against the
	/// current working directory.
	/// </summary>
	public bool SerializeFirmendaten(VsxFirmendatenXmlSer currentObject)
   	{
   		XmlTextWriter writer = null;
   		bool bReturn = false;
		try
		{
			// Open the file.
			writer = new XmlTextWriter(m_fileNameFirmendaten, System.Text.Encoding.UTF8);
			
			// sonst wird nur das der Basisklasse serialisiert.
			System.Type[] extraTypes = getExtraTypes();


			// Write the data.
			XmlSerializer ser = new XmlSerializer(typeof(VsxFirmendatenXmlSer), extraTypes);
			ser.Serialize(writer, currentObject);
			bReturn = true;
		}
		catch (Exception exc)
		{
			MessageBox.Show(string.Format("Serialisierung fehlgeschlagen.\r\nFehler: {0}",
					exc.Message), "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
		}
		finally
		{
			if (writer != null)
				writer.Close();
		}
		return bReturn;
	}

	/// <summary>
	/// XmlSerializer must know every derived type that can appear where a base type is declared, or
	/// it cannot write that type or read it back. All readers and writers here share this one list.
	/// </summary>
	private static System.Type[] getExtraTypes()
	{
		// 9 Eingabemasken sind im Einsatz.
		System.Type[] extraTypes = new System.Type[9];
		int idx = 0;
		extraTypes[idx] = typeof(VsxBaseEltXmlSer);
		extraTypes[++idx] = typeof(VsxFlaecheEltXmlSer);
		extraTypes[++idx] = typeof(VsxMuldeEltXmlSer);
		extraTypes[++idx] = typeof(VsxRigoleEltXmlSer);
		extraTypes[++idx] = typeof(VsxSchachtEltXmlSer);
		extraTypes[++idx] = typeof(VsxMuRiEltXmlSer);
		extraTypes[++idx] = typeof(VsxBeckenEltXmlSer);
		extraTypes[++idx] = typeof(RinBSRinneXmlSer);
		extraTypes[++idx] = typeof(RinMuRinneXmlSer);
		return extraTypes;
	}

	// Deserialisierung Regendatei
	public VsxRegenDatenKostraXmlSer DeserializeKostraRegendaten(string fileName)
	{		
		VsxRegenDatenKostraXmlSer serRegenDatenKostra = null;
		XmlTextReader reader = null;
		// A missing file is reported and returns null before any reader opens, so callers get null
		// both for a missing file and for an unreadable one.
		if (File.Exists(fileName) == false)
		{
			MessageBox.Show("Die Datei der Regenstatistik: \n<"+fileName+"> \nexistiert nicht!\n"+
					"Eine Regenstatistik muss dem Modell neu zugeordnet werden.",
					"Fehler beim Verarbeiten der Regenstatistik", MessageBoxButton.OK, MessageBoxImage.Error);
			return null;
		}
		try
		{
			// Open the file.
			reader = new XmlTextReader(fileName);
			// With no resolver, the reader does not load external resources such as DTDs that the
			// file refers to.
			reader.XmlResolver = null;

			System.Type[] extraTypes = getExtraTypes();

			// Read the data.
			XmlSerializer ser = new XmlSerializer(typeof(VsxRegenDatenKostraXmlSer), extraTypes);
			serRegenDatenKostra = ser.Deserialize(reader) as VsxRegenDatenKostraXmlSer;
		}
		catch (Exception exc)
		{
			// Any read or format error is shown, and the method then returns the result that is
			// still null.
			MessageBox.Show(string.Format("Deserialisierung Kostra Regendaten fehlgeschlagen.\r\nFehler: {0}",
							exc.Message), "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
		}
		finally
		{
			if (reader != null)
				reader.Close();
		}
		return serRegenDatenKostra;
	}

	// Deserialisierung Grafikdaten
	public VsxChartDataXmlSer DeserializeChartData(string fileName)
	{		
		VsxChartDataXmlSer serVsxChartData = null;
		XmlTextReader reader = null;
		if (File.Exists(fileName) == false)
		{
			// The message differs from the one for read errors, so the user can tell a missing
			// file from a broken one.
			MessageBox.Show("Die Datei der Grafikdaten: \n<"+fileName+"> \nexistiert nicht!\n",
					"Fehler beim Verarbeiten der Grafikdaten", MessageBoxButton.OK, MessageBoxImage.Error);
			return null;
		}
		try
		{
			// Open the file.
			reader = new XmlTextReader(fileName);
			reader.XmlResolver = null;

			System.Type[] extraTypes = getExtraTypes();

			// Read the data.
			XmlSerializer ser = new XmlSerializer(typeof(VsxChartDataXmlSer), extraTypes);
			serVsxChartData = ser.Deserialize(reader) as VsxChartDataXmlSer;
		}
		catch (Exception exc)
		{
			MessageBox.Show(string.Format("Deserialisierung Grafikdaten fehlgeschlagen.\r\nFehler: {0}",
							exc.Message), "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
		}
		finally
		{
			if (reader != null)
				reader.Close();
		}
		return serVsxChartData;
	}

	/// <summary>
	/// Static, so callers can check for the file without the instance; it tests the same fixed
	/// relative path that reading and writing use.
	/// </summary>
	public static bool existsFileFirmendaten()
	{
		if (File.Exists(m_fileNameFirmendaten) == true)
		{
			return true;
		}
		return false;
	}

	public VsxFirmendatenXmlSer DeserializeFirmendaten()
	{		
		VsxFirmendatenXmlSer serFirmendaten = null;
		XmlTextReader reader = null;

		// Unlike the other readers, this one only logs a missing company file with level 0 instead
		// of showing a message, and returns null.
		if (existsFileFirmendaten() == false)
		{
			VsxSystem.logMsg("Info: Die Datei für die Firmendaten: <" + m_fileNameFirmendaten + "> existiert noch nicht.", 0);
			return null;
		}
		try
		{
			// Open the file.
			reader = new XmlTextReader(m_fileNameFirmendaten);
			reader.XmlResolver = null;

			System.Type[] extraTypes = getExtraTypes();

			// Read the data.
			XmlSerializer ser = new XmlSerializer(typeof(VsxFirmendatenXmlSer), extraTypes);
			serFirmendaten = ser.Deserialize(reader) as VsxFirmendatenXmlSer;
		}
		catch (Exception exc)
		{
			MessageBox.Show(string.Format("Deserialisierung der Firmendaten fehlgeschlagen.\r\nFehler: {0}",
							exc.Message), "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
		}
		finally
		{
			if (reader != null)
				reader.Close();
		}
		return serFirmendaten;
	}

	public VsxMainProjectXmlSer DeserializeObject(string fileName)
	{
		VsxMainProjectXmlSer deserializedObject = null;
		XmlTextReader reader = null;
		if (File.Exists(fileName) == false)
		{
			// The check runs before try, so a missing project file returns null without creating a
			// reader.
			MessageBox.Show("Die Datei existiert nicht", "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
			return null;
		}
		try
		{
			// Open the file.
			reader = new XmlTextReader(fileName);
			reader.XmlResolver = null;

			System.Type[] extraTypes = getExtraTypes();

			// Read the data.
			XmlSerializer ser = new XmlSerializer(typeof(VsxMainProjectXmlSer), extraTypes);
			deserializedObject = ser.Deserialize(reader) as VsxMainProjectXmlSer;
		}
		catch (Exception exc)
		{
			MessageBox.Show(string.Format("Deserialisierung fehlgeschlagen.\r\nFehler: {0}",
							exc.Message), "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
		}
		finally
		{
			if (reader != null)
				reader.Close();
		}
		return deserializedObject;
	}

	private static VsxSerialization _instance = null;

	// Variablen
	private	static 	string		m_fileNameFirmendaten = "VsxFirmendaten.xml";
}
