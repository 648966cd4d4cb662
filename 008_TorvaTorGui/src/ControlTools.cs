using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using TorvaTor.Utils.Extensions;
using System.Reflection;

namespace TorvaTor.Gui
{
    public static class ControlTools
    {
        /// <summary>
        /// Get random System.Drawing.Color
        /// </summary>
        /// <param name="seed">Random seed</param>
        public static Color GetRandomColor(int seed = -1)
        {
            return ColorExtensions.GetRandomColor(seed);
        }
        /// <summary>
        /// Set property DoubleBuffered to control
        /// </summary>
        /// <param name="c">Control tobe set property DoubleBuffered</param>
        public static void SetDoubleBuffered(Control c)
        {
            // Under a Remote Desktop session double buffering is skipped, since every buffered
            // repaint would be sent whole over the wire.
            if (SystemInformation.TerminalServerSession)
                return;

            // DoubleBuffered is protected on Control, so it can only be set from outside through
            // reflection with NonPublic | Instance.
            System.Reflection.PropertyInfo doubleBufferedProperty = typeof(Control).GetProperty("DoubleBuffered",
                    BindingFlags.NonPublic | BindingFlags.Instance);

            doubleBufferedProperty.SetValue(c, true, null);
        }
        /// <summary>
        /// Get light random System.Drawing.Color 
        /// </summary>
        /// <param name="seed">seed for random color</param>
        public static Color GetRandomLightColor(int seed = -1)
        {
            Random r;
            // Only -1 means "no seed"; any other value, 0 included, gives a repeatable colour for
            // that seed.
            if (seed == -1)
                r = new Random();
            else
                r = new Random(seed);
            // Random.Next's upper bound is exclusive, so each channel falls in 0..254;
            // ControlPaint.Light then moves the colour toward white.
            return ControlPaint.Light(Color.FromArgb(r.Next(0, 255), r.Next(0, 255), r.Next(0, 255)));
        }
        /// <summary>
        /// Get lilghter light random System.Drawing.Color 
        /// </summary>
        /// <param name="seed">seed for random color</param>
        public static Color GetRandomLightColorEvenLighter(int seed = -1)
        {
            // Light is applied twice, so the result sits even closer to white than
            // GetRandomLightColor.
            return ControlPaint.Light(GetRandomLightColor(seed));
        }
        /// <summary>
        /// PictureBox assegna nuova immagine
        /// </summary>
        /// <param name="pic">PictureBox</param>
        /// <param name="newImagePath">new image to set</param>
        public static void PictureBoxSetNewImage(ref PictureBox pic, string newImagePath)
        {
            pic.ImageLocation = newImagePath;
        }
        /// <summary>
        /// PictureBox assegna nuova immagine
        /// </summary>
        /// <param name="pic">PictureBox</param>
        /// <param name="bmp">new image to set</param>
        public static void PictureBoxSetNewImage(ref PictureBox pic, Bitmap bmp)
        {
            pic.Image = bmp;
        }
        /// <summary>
        /// Mostra le info sul effetivo contenuto dell'immagine settata al pictureBox.
        /// </summary>
        /// <param name="pic">pic</param>
        public static string ShowImageInfo(ref PictureBox pic)
        {
            return pic.Image.PhysicalDimension.ToSize().ToString();
        }

        /// <summary>
        /// Parse un colore dato dal suo nome
        /// </summary>
        /// <param name="colorName">Nome-colore da decodificare</param>
        /// <param name="colorDefault">Valore del colore di default se il nome non viene riconosciutp come valido.</param>
        public static Color ParseColor(string colorName, Color colorDefault)
        {
            Color c;
            TryParseColor(colorName, colorDefault, out c);
            return c;
        }

        /// <summary>
        /// The result is true only when a colour with a non-blank name was resolved; otherwise
        /// color keeps colorDefault, or the value parsed in the catch.
        /// </summary>
        public static bool TryParseColor(string colorName, Color colorDefault, out Color color)
        {
            color = colorDefault;
            var colorConverter = new ColorConverter();
            try
            {
                // Null, empty or whitespace input returns false at once and leaves colorDefault.
                if (string.IsNullOrWhiteSpace(colorName))
                    return false;
                else if (colorName.StartsWith("#"))
                {
                    // Input starting with '#' goes through ColorConverter as a hex value, so
                    // "#FF0000" gives red.
                    object hexColor = colorConverter.ConvertFromString(colorName);
                    if(hexColor != null)
                        color = (Color)hexColor;
                }
                else
                {
                    color = Color.FromName(colorName);
                    if (!color.IsKnownColor)
                    {
                        color = colorDefault;
                        return false;
                    }
                }
                if (!string.IsNullOrWhiteSpace(color.Name))
                    return true;
            }
            catch
            {
                // When the first parse throws, the text is tried again with a '#' in front, so
                // "FF0000" can still parse. If this parse also throws, color keeps colorDefault.
                try
                {
                    object hexColor = colorConverter.ConvertFromString("#" + colorName);
                    if (hexColor != null)
                        color = (Color)hexColor;
                }
                catch
                {
                    color = colorDefault;
                }
            }
            return false;
        }
        /// <summary>
        /// Setta la DataTable passata come parametro come di possibile utilizzo nella visualizzazione nei Gridviw
        /// </summary>
        /// <param name="_gridColumn">colonne nella grid</param>
        /// <param name="_listObject">coloonne tabella dati</param>
        public static void SettingDataTable(string[] _gridColumn, out DataTable _listObject)
        {
            // The out table is always new, and every column is added with the default string type.
            _listObject = new DataTable();

            for (int i = 0; i < _gridColumn.Length; i++)
            {
                _listObject.Columns.Add(_gridColumn[i]);
            }
        }
        public static void Delay(int ms)
        {
            //THIS FUNCTION IS BLOCKING, DON'T USE IT.

            int Now;
            Now = Environment.TickCount;
            do
            {
            } while (Environment.TickCount - Now < ms);
        }
        /// <summary>
        /// Filtering by one column, by key value.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        /// <param name="dtgridAvail">DataGridView</param>
        /// <param name="dtgridAvailData">Data table</param>
        /// <param name="columnName">Column to filter</param>
        /// <param name="dtgridAvailRefresh">DataGridView Refresh function</param>
        public static void DataGridView_FilterOneColumn(object sender, KeyEventArgs e, ref DataGridView dtgridAvail, ref DataTable dtgridAvailData, string columnName, Action dtgridAvailRefresh)
        {
            //Based on https://social.msdn.microsoft.com/Forums/vstudio/en-US/a3e4bb97-1be1-48ed-80ee-4d6cd4daba84/need-a-filter-function-for-a-datagridview-similar-to-the-excel-filetr?forum=csharpgeneral
            if (sender is TextBox)
            {
                // Filtering runs only on letters, digits, Backspace and Enter; other keys leave
                // the grid as it is.
                if (Char.IsLetterOrDigit((char)e.KeyValue) || e.KeyData == Keys.Back || e.KeyData == Keys.Return)
                {
                    // determine if filtering or removing a filter
                    string filterTerm = ((TextBox)sender).Text;
                    string searchTerm = filterTerm;

                    // validate the state of the search term
                    if (filterTerm.Length > 0)
                    {
                        // attempt to store a copy of the original data
                        if (dtgridAvailData.Rows.Count != 0 && dtgridAvail.Tag == null)
                        {
                            // The first filtering keystroke stores a full copy in the grid's Tag
                            // (Clone copies the schema, Merge copies the rows). Later keystrokes
                            // filter from that copy.
                            dtgridAvail.Tag = dtgridAvailData.Clone();
                            ((DataTable)dtgridAvail.Tag).Merge(dtgridAvailData);
                        }
                        // if it is not possible to store a copy, remove by merging the backed up copy
                        else if (dtgridAvail.Tag is DataTable)
                        {
                            // Backspace widens the term, so the rows are reloaded from the backup
                            // before filtering, not taken from the rows already narrowed.
                            if (e.KeyData == Keys.Back || dtgridAvailData.Rows.Count == 0)
                            {
                                dtgridAvailData.Rows.Clear();
                                dtgridAvailData.Merge(dtgridAvail.Tag as DataTable);
                            }
                        }

                        // The match is a case-insensitive substring test on the column's text; for
                        // example "ros" matches "Rossi".
                        var filtered = from row in dtgridAvailData.AsEnumerable()
                                       where row[columnName].ToString().Contains(searchTerm, StringComparison.OrdinalIgnoreCase)
                                       select row;

                        if (filtered.Any())
                            dtgridAvailData = filtered.CopyToDataTable();
                        else
                            dtgridAvailData.Rows.Clear();
                    }
                    // otherwise reset the term by merging the backup copy
                    else if (dtgridAvail.Tag is DataTable)
                    {
                        // An empty term brings back the backed-up table and clears Tag, so the
                        // next filter takes a new backup.
                        dtgridAvailData = (DataTable)dtgridAvail.Tag;
                        dtgridAvail.Tag = null;
                    }
                    // The caller's refresh delegate must rebind dtgridAvailData to the grid,
                    // because the filtered table is a different instance.
                    dtgridAvailRefresh(); ;
                }
            }
        }


        /// <summary>
        /// Adds a flag icon, a label, a multiline text box and a clear/error icon to the panel, all
        /// carrying objectTag. All controls share the Name textLabel except the icon, which gets
        /// "_Error" added.
        /// </summary>
        public static void CreateObjectTranslate(Panel objGroupContainer, string textLabel, int _posX,
                                                        int _posY, bool _languageApplication, int tabIndex, object objectTag,
                                                        string _valueFileds, Image imgLanguage, Image imgClear, bool _translation)
        {
            //////////////////////////// //////////PictureBox
            PictureBox newPicBox = new PictureBox();
            objGroupContainer.Controls.Add(newPicBox);
            newPicBox.Image = imgLanguage;
            // The offsets line the 24px icon up with the label beside it and the text box 20px
            // below. All positions are relative to (_posX, _posY).
            newPicBox.Location = new Point(_posX + 3, _posY - 3);
            newPicBox.Name = textLabel;
            newPicBox.Size = new System.Drawing.Size(24, 24);
            // TabIndex 1000 places the decorative controls after the text boxes in tab order; only
            // the text box gets the caller's tabIndex.
            newPicBox.TabIndex = 1000;
            newPicBox.TabStop = false;
            newPicBox.SizeMode = PictureBoxSizeMode.StretchImage;
            newPicBox.TabStop = false;
            newPicBox.Tag = objectTag;
            //////////////////////// ////////////Label
            Label newLabel = new Label();
            objGroupContainer.Controls.Add(newLabel);
            newLabel.AutoSize = true;            
            newLabel.Location = new Point(_posX + 24, _posY);
            newLabel.Name = textLabel; 
            newLabel.TabIndex = 1000;
            newLabel.Text = textLabel;
            newLabel.Tag = objectTag;
            //////////////////////// /////////////TextBox
            TextBox newTextBox = new TextBox();
            objGroupContainer.Controls.Add(newTextBox);
            newTextBox.AutoSize = false;
            newTextBox.Location = new Point(_posX + 3, _posY + 20);
            newTextBox.Name = textLabel; 
            newTextBox.TabIndex = tabIndex;
            // The text box is 60px narrower than the panel, which leaves room for the 16px icon
            // placed at Width + 15.
            newTextBox.Size = new System.Drawing.Size(objGroupContainer.Width - 60, 40);
            newTextBox.Multiline = true;
            newTextBox.Text = _valueFileds;
            newTextBox.Tag = objectTag;
            //////////////////////////// //////////PictureBox
            PictureBox pictureBoxIconError = new PictureBox();
            objGroupContainer.Controls.Add(pictureBoxIconError);
            pictureBoxIconError.Image = imgClear;
            pictureBoxIconError.Location = new Point(newTextBox.Width + 15, _posY + 20);
            pictureBoxIconError.Name = textLabel + "_Error";
            pictureBoxIconError.Size = new System.Drawing.Size(16, 16);
            pictureBoxIconError.TabIndex = 1000;
            pictureBoxIconError.TabStop = false;
            pictureBoxIconError.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxIconError.TabStop = false;
            pictureBoxIconError.Tag = objectTag;

            if (_languageApplication)
            {
                newTextBox.BackColor = Color.YellowGreen;
            }

            // The text box is brought to the front so the label, which is auto-sized, cannot cover
            // it.
            newTextBox.BringToFront();
        }



        /// <summary>
        /// This GroupBox overload has no clear icon and no caller tag; the text box is 35px
        /// narrower than the box and keeps tabIndex in its Tag.
        /// </summary>
        public static void CreateObjectTranslate(GroupBox objGroupContainer, string textLabel, int _posX,
            int _posY, bool _languageApplication, int tabIndex, string _valueFileds, Image imgLanguage, bool _translation)
        {
            //////////////////////////// //////////PictureBox
            PictureBox newPicBox = new PictureBox();
            objGroupContainer.Controls.Add(newPicBox);
            newPicBox.Image = imgLanguage;
            newPicBox.Location = new Point(_posX + 3, _posY - 3);
            newPicBox.Name = textLabel;
            newPicBox.Size = new System.Drawing.Size(24, 24);
            newPicBox.TabIndex = 0;
            newPicBox.TabStop = false;
            newPicBox.SizeMode = PictureBoxSizeMode.StretchImage;
            newPicBox.TabStop = false;
            //////////////////////// ////////////Label
            Label newLabel = new Label();
            objGroupContainer.Controls.Add(newLabel);
            newLabel.AutoSize = true;
            newLabel.Location = new Point(_posX + 24, _posY);
            newLabel.Name = textLabel;
            newLabel.TabIndex = 0;
            newLabel.Text = textLabel;
            //////////////////////// /////////////TextBox
            TextBox newTextBox = new TextBox();
            objGroupContainer.Controls.Add(newTextBox);
            newTextBox.AutoSize = false;
            newTextBox.Location = new Point(_posX + 3, _posY + 20);
            newTextBox.Name = textLabel;
            newTextBox.TabIndex = tabIndex;
            newTextBox.Size = new System.Drawing.Size(objGroupContainer.Width - 35, 40);
            newTextBox.Multiline = true;
            newTextBox.Text = _valueFileds;
            // The Tag holds the boxed tabIndex, so code reading this field back gets an int, not
            // objectTag.
            newTextBox.Tag = (object)tabIndex;
            if (_languageApplication)
            {
                newTextBox.BackColor = System.Drawing.Color.YellowGreen;
            }
            newTextBox.BringToFront();
        }
        /// <summary>
        /// Elenco in DataGridView
        /// </summary>
        /// <param name="_listAllObject">DataGridView in cui popolare</param>
        /// <param name="_objTable">Tabella da cui recuperare informazioni</param>
        /// <param name="_imageListObject">ImageList con le icone</param>
        /// <param name="_columnName">Colonne con dati da caricare</param>
        /// <param name="_clearRow">Pulire le righe dal DataGridView?</param>
        /// <param name="_loadingImage">Caricare immagini?</param>
        /// <param name="_settingBackColor">Settare il colore di sfondo della riga non allternandoli a bianco/lightblue?</param>
        /// <param name="_color">a che cosa è stato settato il colore della riga (bianco o lightblue?)</param>
        public static void InizializeDataGrid(DataGridView _listAllObject, DataTable _objTable, ImageList _imageListObject,
            string[] _columnName, bool _clearRow, bool _loadingImage, bool _settingBackColor, out Color _color)
        {
            int i = 0;
            int colorStartR = 0;
            if (_clearRow) _listAllObject.Rows.Clear();
            // Each table row a is written into the grid row just added for it, so existing rows
            // are kept when _clearRow is false.
            for (int a = 0; a < _objTable.Rows.Count; a++)
            {
                // Even rows get white and odd rows get the light lavender 244,244,250, unless the
                // data sets the colour.
                colorStartR = i % 2;
                int r = _listAllObject.Rows.Add();
                for (int b = 0; b < _columnName.Length; b++)
                {
                    // Column 1 holds the icon: its table value is read as an index into the
                    // ImageList, and the Bitmap is copied out of it.
                    if (b == 1)
                    {
                        if (_loadingImage)
                            _listAllObject.Rows[r].Cells[b].Value = new Bitmap(_imageListObject.Images[int.Parse(_objTable.Rows[a][_columnName[b]].ToString())]);
                        else
                            _listAllObject.Rows[r].Cells[b].Value = _objTable.Rows[a][_columnName[b]];
                    }
                    else
                    {
                        if (_loadingImage)
                        {
                            // Table columns past the grid's cells are read as colour names. With
                            // images they set the fore colour (default black); with
                            // _settingBackColor they set the back colour (default white).
                            if (b < _listAllObject.Rows[r].Cells.Count)
                            {
                                _listAllObject.Rows[r].Cells[b].Value = _objTable.Rows[a][_columnName[b]];
                            }
                            else
                            {
                                if (!_settingBackColor)
                                    _listAllObject.Rows[r].DefaultCellStyle.ForeColor = ParseColor(_objTable.Rows[a][_columnName[b]].ToString(), Color.Black);
                                else
                                    _listAllObject.Rows[r].DefaultCellStyle.BackColor = ParseColor(_objTable.Rows[a][_columnName[b]].ToString(), Color.White);
                            }
                        }
                        else
						{
                            if (b <= _listAllObject.Rows[r].Cells.Count - 1)
							{
								_listAllObject.Rows[r].Cells[b].Value = _objTable.Rows[a][_columnName[b]];
							}
							else	// it means we've to set Row BackColor
							{
								_listAllObject.Rows[r].DefaultCellStyle.BackColor = ParseColor(_objTable.Rows[a][_columnName[b]].ToString(), Color.White);
							}
						}
                    }
                }
                if (!_settingBackColor)
                {
                    if (colorStartR == 0)
                        _listAllObject.Rows[r].DefaultCellStyle.BackColor = Color.White;
                    else
                        _listAllObject.Rows[r].DefaultCellStyle.BackColor = Color.FromArgb(244, 244, 250);
                }
                i++;
            }
            // _color is the colour the next row would get. For example, after 3 rows the last one
            // is even, so the next is lavender; an empty table also gives lavender.
            if (colorStartR == 0)
                _color = Color.FromArgb(244, 244, 250);
            else
                _color = Color.White;
        }

        /// <summary>
        /// Metodo ottimizzato per DataGridViciew
        /// </summary>
        public static void InizializeDataGrid(ref DataGridView _listAllObject, DataTable _objTable, ImageList _imageListObject, string[] _columnName, bool _clearRow, Color? _altColor = default(Color?), bool useAlternateColors = true)
        {
            // Returns without work when there is no grid, the grid is disposed, or it has no
            // columns.
            if (_listAllObject == null || _listAllObject.IsDisposed || _listAllObject.ColumnCount <= 0) return; //<--Funzione non valida nello stato passato

            bool _loadingImage;

            lock (_listAllObject)
            {
                // Alternating colours here come from AlternatingRowsDefaultCellStyle, not from
                // per-row styles. The default is 244,244,250.
                if (useAlternateColors)
                    _listAllObject.AlternatingRowsDefaultCellStyle.BackColor = _altColor.GetValueOrDefault(Color.FromArgb(244, 244, 250));
                int a, b;
                // Icons load only when an ImageList is passed; in that case column 1 must hold
                // integer indices.
                _loadingImage = _imageListObject == null ? false : true;
                if (_clearRow) _listAllObject.Rows.Clear();
                if (_objTable != null)
                {
                    for (a = 0; a < _objTable.Rows.Count; a++)
                    {
                        int r = _listAllObject.Rows.Add();
                        for (b = 0; b < _columnName.Length; b++)
                        {
                            if (b == 1)
                            {
                                _listAllObject.Rows[r].Cells[b].Value = _loadingImage ? new Bitmap(_imageListObject.Images[int.Parse(_objTable.Rows[a][_columnName[b]].ToString())]) : _objTable.Rows[a][_columnName[b]];
                            }
                            else
                            {
                                if (_loadingImage && b < _listAllObject.Rows[r].Cells.Count)
                                {
                                    _listAllObject.Rows[r].Cells[b].Value = _objTable.Rows[a][_columnName[b]];
                                }
                                else
                                {
                                    // Table columns with no matching grid cell are skipped; this
                                    // overload never reads colours from the data.
                                    if (b <= _listAllObject.Rows[r].Cells.Count - 1)
                                    {
                                        _listAllObject.Rows[r].Cells[b].Value = _objTable.Rows[a][_columnName[b]];
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Metodo ottimizzato per DataGridViciew
        /// </summary>
        public static void InizializeDataGrid(DataGridView _listAllObject, DataTable _objTable, ImageList _imageListObject, string[] _columnName, bool _clearRow, bool _loadingImage, bool _settingBackColor, Color _alternateRowColor, out Color _color)
        {
            int i = 0;
            int colorStartR = 0;
            if (_clearRow) _listAllObject.Rows.Clear();
            for (int a = 0; a < _objTable.Rows.Count; a++)
            {
                // Same as the first overload, except that odd rows use _alternateRowColor. The
                // returned _color still uses the fixed lavender.
                colorStartR = i % 2;
                int r = _listAllObject.Rows.Add();
                for (int b = 0; b < _columnName.Length; b++)
                {
                    if (b == 1)
                    {
                        if (_loadingImage)
                            _listAllObject.Rows[r].Cells[b].Value = new Bitmap(_imageListObject.Images[int.Parse(_objTable.Rows[a][_columnName[b]].ToString())]);
                        else
                            _listAllObject.Rows[r].Cells[b].Value = _objTable.Rows[a][_columnName[b]];
                    }
                    else
                    {
                        if (_loadingImage)
                        {
                            if (b < _listAllObject.Rows[r].Cells.Count)
                            {
                                _listAllObject.Rows[r].Cells[b].Value = _objTable.Rows[a][_columnName[b]];
                            }
                            else
                            {
                                if (!_settingBackColor)
                                    _listAllObject.Rows[r].DefaultCellStyle.ForeColor = ParseColor(_objTable.Rows[a][_columnName[b]].ToString(), Color.Black);
                                else
                                    _listAllObject.Rows[r].DefaultCellStyle.BackColor = ParseColor(_objTable.Rows[a][_columnName[b]].ToString(), Color.White);
                            }
                        }
                        else
                        {
                            if (b <= _listAllObject.Rows[r].Cells.Count - 1)
                            {
                                _listAllObject.Rows[r].Cells[b].Value = _objTable.Rows[a][_columnName[b]];
                            }
                            else
                            {
                                _listAllObject.Rows[r].DefaultCellStyle.BackColor = ParseColor(_objTable.Rows[a][_columnName[b]].ToString(), Color.White);
                            }
                        }
                    }
                }
                if (!_settingBackColor)
                    _listAllObject.Rows[r].DefaultCellStyle.BackColor = colorStartR == 0 ? Color.White : _alternateRowColor;
                i++;
            }
            _color = colorStartR == 0 ? Color.FromArgb(244, 244, 250) : Color.White;
        }
        /// <summary>
        /// Resize image to Size, maintaining the ratio.
        /// </summary>
        /// <param name="imgToResize">Image to niresize</param>
        /// <param name="size">new Size</param>
        public static Image ResizeImage(Image imgToResize, Size size)
        {
            Double sizeWidth = (double)size.Width;
            Double sizeHeight = (double)size.Height;
            float nPercentW = ((float)sizeWidth / (float)imgToResize.Width);
            float nPercentH = ((float)sizeHeight / (float)imgToResize.Height);

            // The smaller ratio is used, so the whole image fits inside size. For example, 400x200
            // into 100x100 gives 0.25, which is 100x50.
            float percent = nPercentH < nPercentW ? nPercentH : nPercentW;
            int destWidth = (int)(imgToResize.Width * percent);
            int destHeight = (int)(imgToResize.Height * percent);

            // Each side of the output is then raised to the target size, so it is always at least
            // size; in the example the 100x50 image is drawn on a 100x100 bitmap, unstretched.
            if (destWidth < sizeWidth)
                destWidth = (int)sizeWidth;
            if (destHeight < sizeHeight)
                destHeight = (int)sizeHeight;
            Bitmap b = new Bitmap(destWidth, destHeight);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(imgToResize, 0, 0, (int)(imgToResize.Width * percent), (int)(imgToResize.Height * percent));
                g.Dispose();
            }
            return b;
        }
        /// <summary>
        /// Caricamento di un Bitmap da file (mantiene il file in lock così da lavorare con l' ONLY READ e quindi potendo poi chiudere il sistema anzitempo senza interferire con alcuna procedura)
        /// </summary>
        /// <param name="filePath">path the to file</param>
        public static Bitmap LoadingBitmapImage(string filePath)
        {
            // The 1x1 Bitmap is only the extension's receiver; the returned bitmap comes from
            // filePath.
            return BitmapExtension.LoadBitmapFromFile(new Bitmap(1, 1), filePath);
        }
    }
}
