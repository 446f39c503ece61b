/*
 * Holds one name and value pair and converts it to and from a setting element; the XML constructor
 * throws if either attribute is missing.
 */
using System;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Xml.Linq;

namespace handScan
{
  public sealed class setting
  {
    public string name;
    public string value;

    internal setting(string name, string value)
    {
      this.name = name;
      this.value = value;
    }

    public setting(XElement xElement)
    {
      this.name = xElement.Attribute("name").Value;
      this.value = xElement.Attribute("value").Value;
    }

    public XElement info
    {
      get
      {
        return new XElement("setting", new XAttribute("name", this.name), new XAttribute("value", this.value));
      }
    }
  }
}
