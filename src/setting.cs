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
      this.name = xElement.Attribute((XName) "name").Value;
      this.value = xElement.Attribute((XName) "value").Value;
    }

    public XElement info
    {
      get
      {
        return new XElement((XName) "setting", (object) new XAttribute((XName) "name", (object) this.name), (object) new XAttribute((XName) "value", (object) this.value));
      }
    }
  }
}
