/*
 * Describes saved grid layouts as a plain object tree. A GridsSettings holds an array of
 * GridSettings, and each GridSettings names one grid and holds a ColumnSettings array recording
 * every column's name, width and visibility. The classes carry no logic. Each is marked
 * serializable and has a public parameterless constructor and read-write properties, which is the
 * shape XmlSerializer needs to write and rebuild such a tree.
 */
using Infragistics.Win.UltraWinGrid;
using TorvaTor.Tools;
using System;
using System.Xml.Serialization;

namespace TorvaTor.Controls.Themes
{
    [Serializable]
    public class GridsSettings
    {
        private GridSettings[] grids;
        public GridSettings[] Grids
        {
            get
            {
                return grids;
            }
            set
            {
                grids = value;
            }
        }

        public GridsSettings()
        {
            // Starts with an empty array rather than null so a fresh instance can be enumerated
            // without a null check; a null assigned through Grids is still stored as is.
            grids = new GridSettings[0];
        }
    }

    [Serializable]
    public class GridSettings
    {
        private string gridName;

        /// <summary>
        /// Not initialized, so Columns is null until something assigns it.
        /// </summary>
        private ColumnSettings[] columns;
        public ColumnSettings[] Columns
        {
            get
            {
                return columns;
            }
            set
            {
                columns = value;
            }
        }

        public string GridName
        {
            get
            {
                return gridName;
            }
            set
            {
                gridName = value;
            }
        }

        public GridSettings()
        {

        }
    }

    [Serializable]
    public class ColumnSettings
    {
        private int width;
        private string name;
        private bool visible;
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }
        public ColumnSettings()
        {
        }
    }
}
