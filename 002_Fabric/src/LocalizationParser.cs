/*
 * Loads the localization XML from Resources when constructed and fills six per-language
 * dictionaries, one entry per Text element, keyed by its key attribute. ParseData walks from the
 * root to Localization to Text elements and passes each Text node to ParseDic. ParseDic reads one
 * value attribute per language through CheckData. GetLocalizations then returns the six
 * dictionaries under their language codes. A missing asset only logs a message and leaves the
 * dictionaries empty, while malformed data throws.
 */
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

public class LocalizationParser
{

    Dictionary<string, string> esDic = new Dictionary<string, string>();
    Dictionary<string, string> enDic = new Dictionary<string, string>();
    Dictionary<string, string> ptDic = new Dictionary<string, string>();

    Dictionary<string, string> itDic = new Dictionary<string, string>();
    Dictionary<string, string> geDic = new Dictionary<string, string>();

    Dictionary<string, string> frDic = new Dictionary<string, string>();


    string xmlPath = "Localization/MatchboxLocalizationData";
    public LocalizationParser()
    {

        TextAsset data = (TextAsset)Resources.Load(xmlPath);


        if (data != null)
        {
            ParseData(data);
        }
        else
        {
            Debug.Log("No localizationData found");
        }
    }


    private void ParseData(TextAsset xmlAsset)
    {
        //LoadXml already loads the root node, but since the node doesn't need attributes we dont consider it.
        string text = xmlAsset.text;
        XmlDocument doc = new XmlDocument();
        // With no resolver, external resources referenced by the document are not fetched while it
        // loads.
        doc.XmlResolver = null;
        doc.LoadXml(text);
        //we go through every node in the document
        foreach (XmlNode rootNode in doc)
        {
            //if a child name is NOT the same the one in GameData throw an exception

            if (rootNode.Name != "MatchboxGameData")
            {
                throw new UnityEngine.UnityException("Xml name not the same with the game data.Check xml");
            }
            // Only children named Localization, and the Text elements inside them, are read; all
            // other nodes are skipped.
            foreach (XmlNode child in rootNode.ChildNodes)
            {
                if (child.Name == "Localization")
                {
                    foreach (XmlNode node in child.ChildNodes)
                    {
                        if (node.Name == "Text")
                        {
                            ParseDic(node);
                        }
                    }
                }
            }
        }
    }


    private void ParseDic(XmlNode langNode)
    {
        // Dictionary.Add throws on a key already seen. A failure partway through leaves the
        // earlier languages with the entry and the later ones without it.
        esDic.Add(CheckData(langNode, "key"), CheckData(langNode, "valueEs"));
        enDic.Add(CheckData(langNode, "key"), CheckData(langNode, "valueEn"));
        ptDic.Add(CheckData(langNode, "key"), CheckData(langNode, "valuePt"));

        itDic.Add(CheckData(langNode, "key"), CheckData(langNode, "valueIt"));
        geDic.Add(CheckData(langNode, "key"), CheckData(langNode, "valueGe"));

        frDic.Add(CheckData(langNode, "key"), CheckData(langNode, "valueFr"));
    }


    /// <summary>
    /// Checks if data is being returned properly from the xml
    /// </summary>
    /// <returns></returns>
    /// <param name="Node">Xml Node all attributes</param>
    /// <param name="key">Key to find in Node</param>
    private string CheckData(XmlNode Node, string key)
    {
        XmlAttribute attribute;
        // An attribute that is present but empty throws UnityException. An absent one throws
        // XmlException when the node has children, naming the last child's id attribute if it has
        // one, and UnityException otherwise.
        if ((attribute = Node.Attributes[key]) != null)
        {
            if (attribute.Value != string.Empty)
            {
                return Node.Attributes[key].Value;
            }
            else
            {
                throw new UnityEngine.UnityException("Data is empty or Null. Please check xml.");
            }
        }
        else
        {
            if (Node.LastChild != null)
            {
                throw new XmlException("Data is empty or Null. Please check the xml. Last child was " + Node.LastChild.Attributes?["id"]?.Value);
            }
            else
            {
                throw new UnityException("Data is empty or Missmatch. Please check xml and parser.");
            }

        }
    }

    public Dictionary<string, Dictionary<string, string>> GetLocalizations()
    {
        Dictionary<string, Dictionary<string, string>> temp = new Dictionary<string, Dictionary<string, string>>();
        // Returns the parser's own dictionary objects, not copies, so changes made through the
        // result change the parser's data.
        temp.Add("es", esDic);
        temp.Add("en", enDic);
        temp.Add("pt", ptDic);
        temp.Add("ge", geDic);
        temp.Add("it", itDic);
        temp.Add("fr", frDic);
        return temp;
    }

}
