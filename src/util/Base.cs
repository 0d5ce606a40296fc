/*
 * Builds XML leaf elements with text content; the bool overload writes XmlConstants YES or NO.
 * Neither overload appends the node, so the caller must attach it.
 */
using System;
using System.Xml;
using StreamGuard1.constants;

namespace StreamGuard1.util 
{
    public class Base
    {
        public XmlNode createLeafNode(XmlDocument xmlDocument, String name, String value)
        {
            XmlNode leafNode = xmlDocument.CreateElement(name);
            leafNode.InnerText = value;
            return leafNode;
        }

        public XmlNode createLeafNode(XmlDocument xmlDocument, String name, bool value)
        {
            return createLeafNode(xmlDocument, name, value ? XmlConstants.YES : XmlConstants.NO);
        }
    }
}
