/*
 * Loads one level's settings from an XML text asset under Resources into static fields that the
 * rest of the game reads: boost counts, target count, limit, first color, item flags, star
 * thresholds and a tile grid. LoadDataFromXML builds the resource path from the level number and
 * hands the asset to ProcessGameDataFromXML. That method first scans every "property" element by
 * its name attribute, then fills map row by row from the "tile" elements. Distinct ball colors
 * found in tiles are appended to colorsDict under increasing keys. Neither colorsDict nor key is
 * reset in this file, so each load adds to what earlier loads left.
 */
using System.Xml;
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class LevelData
{
    public static LevelData Instance;

    /// <summary>
    /// Holds the gid of each cell as [row, column]. Only creatorBall.rows by creatorBall.columns
    /// cells are written, so those counts must stay within 100 by 12.
    /// </summary>
    public static int[,] map = new int[100, 12];

    public static int target_num = 0;
    
    private static float limitAmount = 40.0f;
    /// <summary>
    /// The setter clamps negatives to zero, so setting -3 stores 0. The XML loader writes the
    /// backing field directly, so a value from the file skips this clamp.
    /// </summary>
    public static float LimitAmount
    {
        get { return limitAmount; }
        set
        {
            limitAmount = value;
            if (value < 0.0f)
            {
                limitAmount = 0.0f;
            }
        }
    }
    
    public static Dictionary<int, BallColor> colorsDict = new Dictionary<int, BallColor>();
    
    
    private static bool startReadData = false;
    // Load data from XML files and put into GameUI
    public static void LoadDataFromXML(int currentLevel)
    {
        // The path is "Levels/" plus the number, so level 7 loads Levels/7. If no TextAsset is
        // found, the as-cast yields null and reading its text in ProcessGameDataFromXML throws.
        TextAsset details = Resources.Load("Levels/" + currentLevel) as TextAsset;
        ProcessGameDataFromXML(details);
    }

    public static bool[] Id_item = new bool[4];
    public static int[] Boost = new int[4];


    private static int key = 0;

    public static int firstColor = 0;
    public static int star1 = 0;
    public static int star2 = 0;
    public static int star3 = 0;

    // Load XML File Form Resource for android
    private static void ProcessGameDataFromXML(TextAsset xmlString)
    {
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(xmlString.text);

        XmlNodeList properties_XmlNodeList = xml.GetElementsByTagName("property");
        foreach (XmlElement element in properties_XmlNodeList)
        {
            // k from 0 to 3 matches the names BOOST_1 through BOOST_4 and stores them into
            // Boost[0] through Boost[3].
            for (int k = 0; k < 4; k++)
            {
                if (element.GetAttribute("name") == "BOOST_" + (k + 1))
                {
                    LevelData.Boost[k] = int.Parse(element.GetAttribute("value"));
                }
            }


            if (element.GetAttribute("name") == "TG")
            {
                target_num = int.Parse(element.GetAttribute("value"));
            }
            if (element.GetAttribute("name") == "LMT")
            {
                // The value is parsed as an int and widened to float.
                limitAmount = int.Parse(element.GetAttribute("value"));
            }
            if (element.GetAttribute("name") == "FirstColor")
            {
                firstColor = int.Parse(element.GetAttribute("value"));
            }

            if (element.GetAttribute("name") == "item_blue")
            {
                LevelData.Id_item[0] = bool.Parse(element.GetAttribute("value"));
            }
            if (element.GetAttribute("name") == "item_green")
            {
                LevelData.Id_item[1] = bool.Parse(element.GetAttribute("value"));
            }
            if (element.GetAttribute("name") == "item_red")
            {
                LevelData.Id_item[2] = bool.Parse(element.GetAttribute("value"));
            }
            if (element.GetAttribute("name") == "item_yellow")
            {
                LevelData.Id_item[3] = bool.Parse(element.GetAttribute("value"));
            }
            if(element.GetAttribute("name") == "STAR1")
            {
                LevelData.star1 = int.Parse(element.GetAttribute("value"));
            }
            if (element.GetAttribute("name") == "STAR2")
            {
                LevelData.star2 = int.Parse(element.GetAttribute("value"));
            }
            if (element.GetAttribute("name") == "STAR3")
            {
                LevelData.star3 = int.Parse(element.GetAttribute("value"));
            }
        }

        XmlNodeList tile_XmlNodeList = xml.GetElementsByTagName("tile");
        // Tiles are read in document order as row-major, at index y * columns + x. With 12
        // columns, tile 14 goes to row 1, column 2. A missing tile leaves that cell at 0.
        for (int y = 0; y < creatorBall.rows; y++)
        {
            for (int x = 0; x < creatorBall.columns; x++)
            {
               XmlElement element = (XmlElement)tile_XmlNodeList[(y * creatorBall.columns) + x];
                if (element == null)
                {
                    map[y, x] = 0;
                    continue;
                }
                int gid = int.Parse(element.GetAttribute("gid"));
                // Only gids 1 to 4 become colors, each added once, with keys handed out in the
                // order the colors first appear.
                if (!LevelData.colorsDict.ContainsValue((BallColor)gid))
                {
                    if (gid>0&&gid<=4)
                    {
                        LevelData.colorsDict.Add(key, (BallColor)gid);
                        key++;
                    }
                    
                }

                map[y, x] = gid;
            }
        }
    }
}
