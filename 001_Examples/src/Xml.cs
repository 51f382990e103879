/*
 * Creates PinTu.xml in the persistent data folder when it is missing. The file gets a Root holding
 * three empty puzzle lists and a NewScene element, and an existing file is left unchanged.
 */
using UnityEngine;
using System.Xml;
using System.IO;

/// <summary>
/// 初始化xml
/// </summary>
public class Xml : MonoBehaviour
{
    private void Awake()
    {
        string filePath = Application.persistentDataPath + "//PinTu.xml";
        
        // initScene and Victory load this file in Awake without checking that it exists, so it has
        // to be written before they run.
        if (File.Exists(filePath) == false)
        {
            XmlDocument xmlDoc = new XmlDocument();

            //创建声明
            XmlDeclaration dec = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDoc.AppendChild(dec);

            //创建根节点
            XmlElement root = xmlDoc.CreateElement("Root");
            xmlDoc.AppendChild(root);

            //创建失败面板里节点
            XmlElement CompletedJigsawPuzzle = xmlDoc.CreateElement("CompletedJigsawPuzzle");

            //创建场景里节点
            XmlElement UnfinishedJigsawPuzzle = xmlDoc.CreateElement("UnfinishedJigsawPuzzle");

            //创建成功面板里节点
            XmlElement PaletteUpJigsawPuzzle = xmlDoc.CreateElement("PaletteUpJigsawPuzzle");

            //创建可以建造的场景
            XmlElement NewScene = xmlDoc.CreateElement("NewScene");



            root.AppendChild(CompletedJigsawPuzzle);
            root.AppendChild(UnfinishedJigsawPuzzle);
            root.AppendChild(PaletteUpJigsawPuzzle);


            // initScene and Victory read this as scene number 1 after dropping the first five
            // characters.
            NewScene.SetAttribute("Scene", "Scene1");

            root.AppendChild(NewScene);

            xmlDoc.Save(filePath);
            Debug.Log("Xml");
        }

      

    }
}
