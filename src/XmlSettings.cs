/*
 * A section/entry settings store backed by an XmlDocument. Sections are child elements of the
 * root, and entries are their children holding text. The source is either a file path or XML text,
 * and the constructor loads it at once. Reads return the caller's default when nothing loaded or a
 * node is missing. Writes create the document, section or entry on demand. Save either writes the
 * file back or leaves the serialized XML in Output. Element names can be lowercased on every call.
 */
using System;
using System.IO;
using System.Xml;

internal sealed partial class XmlSettings
{
    /// <summary>
    /// A file path when isFile is true, otherwise the XML text itself.
    /// </summary>
    private string source;

    private bool isFile;

    /// <summary>
    /// False when the source is missing or empty or fails to parse; reads then return defaults and
    /// the first write starts a new document.
    /// </summary>
    private bool isLoaded;

    private XmlDocument document;

    private XmlElement root;

    /// <summary>
    /// Overwritten by every Get and Set call, so it only reflects the last lookup.
    /// </summary>
    private XmlNode sectionNode;

    private XmlNode entryNode;

    private string rootName;

    private bool lowerCaseNames;

    private string output;

    public XmlSettings(string doc, string rootName, bool lowerCase, bool isFile)
    {
        // A null or empty root name falls back to a default from StringTable.
        this.rootName = (string.IsNullOrEmpty(rootName) ? StringTable.Get(-389133286) : rootName);
        lowerCaseNames = lowerCase;
        if (lowerCaseNames)
        {
            // The root name is used only when a new document is created; a loaded document keeps
            // its own root element.
            this.rootName = this.rootName.ToLower();
        }

        Output(string.Empty);
        source = doc;
        this.isFile = isFile;
        Load();
    }

    public XmlSettings(string doc, bool isFile)
        : this(doc, string.Empty, false, isFile)
    {
    }

    public string Output()
    {
        return output;
    }

    private void Output(string value)
    {
        output = value;
    }

    public string GetValue(string sectionName, string entryName, string defaultValue)
    {
        string result = defaultValue;
        if (!isLoaded)
        {
            return result;
        }

        if (lowerCaseNames)
        {
            sectionName = sectionName.ToLower();
            entryName = entryName.ToLower();
        }

        // The name is used as an XPath relative to the root and the first match wins; with root
        // <r><a><b>x</b></a></r>, GetValue("a","b","d") returns "x" and GetValue("a","c","d")
        // returns "d".
        sectionNode = root.SelectSingleNode(sectionName);
        if (sectionNode == null)
        {
            return result;
        }

        entryNode = sectionNode.SelectSingleNode(entryName);
        if (entryNode == null)
        {
            return result;
        }

        result = entryNode.InnerText;
        return result;
    }

    public bool GetBool(string sectionName, string entryName, bool defaultValue)
    {
        bool result = defaultValue;
        string text = GetValue(sectionName, entryName, string.Empty);
        // An entry that exists but is empty is treated like a missing one and yields the default.
        if (text != string.Empty)
        {
            // Convert.ToBoolean accepts "True"/"False" in any case and throws on other text.
            result = Convert.ToBoolean(text);
        }

        return result;
    }

    public int GetInt(string sectionName, string entryName, int defaultValue)
    {
        int result = defaultValue;
        string text = GetValue(sectionName, entryName, string.Empty);
        if (text != string.Empty)
        {
            result = Convert.ToInt32(text);
        }

        return result;
    }

    public void SetValue(string sectionName, string entryName, string value, bool autoSave)
    {
        if (!isLoaded)
        {
            // Nothing was loaded, so a new document with only the root element is started.
            CreateDocument();
        }

        if (lowerCaseNames)
        {
            sectionName = sectionName.ToLower();
            entryName = entryName.ToLower();
        }

        sectionNode = root.SelectSingleNode(sectionName);
        if (sectionNode == null)
        {
            // New elements are created with no namespace and appended after existing siblings.
            XmlNode newSection = document.CreateNode(XmlNodeType.Element, sectionName, string.Empty);
            root.AppendChild(newSection);
            sectionNode = newSection;
        }

        entryNode = sectionNode.SelectSingleNode(entryName);
        if (entryNode == null)
        {
            XmlNode newEntry = document.CreateNode(XmlNodeType.Element, entryName, string.Empty);
            sectionNode.AppendChild(newEntry);
            entryNode = newEntry;
        }

        // InnerText replaces whatever child content the entry had.
        entryNode.InnerText = value;
        if (autoSave)
        {
            Save();
        }
    }

    public void SetBool(string sectionName, string entryName, bool value, bool autoSave)
    {
        // Writes "True" or "False", which GetBool reads back.
        SetValue(sectionName, entryName, value.ToString(), autoSave);
    }

    public void SetInt(string sectionName, string entryName, int value, bool autoSave)
    {
        // Writes the number as text, which GetInt converts back.
        SetValue(sectionName, entryName, value.ToString(), autoSave);
    }

    public void Save()
    {
        if (!isLoaded)
        {
            CreateDocument();
        }

        if (isFile)
        {
            // File mode writes straight to the source path and leaves Output unchanged.
            document.Save(source);
            return;
        }

        StringWriter stringWriter = new StringWriter();
        document.Save(stringWriter);
        // String mode leaves the whole serialized document in Output for the caller to persist.
        Output(stringWriter.ToString());
    }

    /// <summary>
    /// Only the document reference is dropped while isLoaded stays true, so no Get, Set or Save may
    /// follow.
    /// </summary>
    public void Release()
    {
        document = null;
    }

    private void Load()
    {
        isLoaded = false;
        if (isFile)
        {
            if (!File.Exists(source))
            {
                return;
            }
        }
        else if (string.IsNullOrEmpty(source))
        {
            return;
        }

        document = new XmlDocument();
        // A null resolver stops the document from fetching external DTDs or entities during Load.
        document.XmlResolver = null;
        try
        {
            if (isFile)
            {
                document.Load(source);
            }
            else
            {
                StringReader stringReader = new StringReader(source);
                document.Load(stringReader);
            }
        }
        catch
        {
            // A parse failure returns with isLoaded still false, so the content is treated as
            // empty.
            return;
        }

        root = document.DocumentElement;
        isLoaded = true;
    }

    private void CreateDocument()
    {
        document = new XmlDocument();
        // The new document starts with an XML declaration followed by the root element.
        XmlNode declaration = document.CreateNode(XmlNodeType.XmlDeclaration, string.Empty, string.Empty);
        document.AppendChild(declaration);
        XmlElement rootElement = document.CreateElement(string.Empty, rootName, string.Empty);
        document.AppendChild(rootElement);
        root = rootElement;
        isLoaded = true;
    }
}
