using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace DormeNix
{
    /// <summary>
    /// All state is static and shared: g, f and cellBounds are set per cell before the helpers that
    /// read them.
    /// </summary>
    class CellPainter
    {
        static string wordToPaint = "";

        private struct nextWord
        {
            public string word;
            public string remainigsOfTheText;

            //this is a paragraph break, not a word
            public bool newLineOnly;
        }

        private struct wordIndex
        {
            public int row;
            public int position;
        }

        private struct wordLocation
        {
            public int row;
            public int index;
            public string word;
        }

        private static Graphics g;
        private static Rectangle cellBounds;
        private static Font f;
        private static Color background;
        private static Color foundText;
        private static Color standardColor;

        public static void dataGridViewCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == 1 && e.RowIndex >= 0) //to avoid coloring the header
            {
                // Text is painted and wrapped only inside this inset rectangle, and buildRows and
                // getTextBasePoints measure against it, so it must be set before either runs.
                cellBounds = Rectangle.FromLTRB(e.CellBounds.Left + 5, e.CellBounds.Top + 5, e.CellBounds.Right - 40, e.CellBounds.Bottom - 5);
                e.PaintBackground(cellBounds, true);

                string original = getModifiedText(e.Value.ToString());
                string toFind = wordToPaint = getModifiedText(wordToPaint);

                // An empty search string would match every cell, so it is excluded.
                if (original.ToLower().Contains(toFind.ToLower()) && wordToPaint.Length > 0)
                {
                    g = e.Graphics;
                    f = e.CellStyle.Font;

                    string withCrLf = e.FormattedValue.ToString();

                    List<string> rows = buildRows(withCrLf);

                    List<int> textBasePoints = getTextBasePoints(rows.Count);

                    List<wordLocation> words = findText(wordToPaint, rows);

                    SolidBrush highlightBrush = new SolidBrush(background);

                    // All rows are drawn first in the normal colour; the matches are then filled
                    // and redrawn on top.
                    for (int i = 0; i < textBasePoints.Count; i++)
                    {
                        Point cellPosition = new Point(cellBounds.X, textBasePoints[i] - 2);
                        TextRenderer.DrawText(g, rows[i], f, cellPosition, standardColor);
                    }

                    for (int i = 0; i < words.Count; i++)
                    {
                        Point cellPosition = new Point(cellBounds.X + 1, textBasePoints[words[i].row] - 2);
                        string offsettextInLine = rows[words[i].row].Substring(0, words[i].index);
                        if (offsettextInLine != "")
                            cellPosition.X += (getSize(offsettextInLine).Width - 8);

                        Size size = getSize(words[i].word);

                        Rectangle cr = new Rectangle(cellPosition.X + 3, cellPosition.Y, size.Width - 6, size.Height);
                        g.FillRectangle(highlightBrush, cr);

                        TextRenderer.DrawText(g, words[i].word, f, cellPosition, foundText);
                    }

                    highlightBrush.Dispose();

                    // This stops the grid from painting its default text over the highlights.
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
            else
                e.Handled = false;
        }


        /// <summary>
        /// These values are read on every cell paint.
        /// </summary>
        public static void showText(string stringToFind, Color backgroundColor, Color foundTextFontColor, Color regularColor)
        {
            wordToPaint = stringToFind;
            standardColor = regularColor;
            foundText = foundTextFontColor;
            background = backgroundColor;
        }

        /// <summary>
        /// Joins the words and drops the break entries, so a break right after a word becomes one
        /// space and other breaks vanish. Example: "ab\r\ncd" becomes "ab cd". Both the cell text
        /// and the search text go through this, so they compare alike.
        /// </summary>
        private static string getModifiedText(string src)
        {
            string remainigsOfTheText = src;
            string wordsLikeFormatted = "";

            while (remainigsOfTheText.Length > 0)
            {
                while (remainigsOfTheText.Length > 0)
                {
                    nextWord word = getNextWord(remainigsOfTheText);
                    wordsLikeFormatted += word.word;

                    remainigsOfTheText = word.remainigsOfTheText;
                }
            }

            return wordsLikeFormatted;
        }

        private static List<wordLocation> findText(string s, List<string> rows)
        {
            List<wordLocation> wl = new List<wordLocation>();
            string original = "";
            Dictionary<int, int> indexes = new Dictionary<int, int>();

            List<int> wordIndexes = new List<int>();

            int k = 0;
            foreach (string row in rows)
            {
                if (row != "")
                    indexes.Add(original.Length, k);

                // Each row keeps its trailing space, so the joined rows match the normalised text
                // and a match can span rows.
                original += row;
                k++;
            }

            int start = 0;
            while (true)
            {
                // Moving on by one character finds overlapping matches: "aa" in "aaa" is found at
                // 0 and 1.
                int pos = original.IndexOf(wordToPaint, start, StringComparison.CurrentCultureIgnoreCase);
                if (pos != -1)
                {
                    wordIndexes.Add(pos);
                    start = pos + 1;
                }
                else
                    break;
            }

            foreach (var index in wordIndexes)
            {
                wordIndex foundStart = indexToRowPosition(index, rows);
                wordIndex foundEnd = indexToRowPosition(index + wordToPaint.Length - 1, rows);
                if (foundStart.row == foundEnd.row)
                {
                    //all in one line
                    wordLocation wl1;
                    wl1.row = foundStart.row;
                    wl1.index = foundStart.position;
                    // The text is taken from the row, so the match is drawn in the cell's own
                    // casing.
                    wl1.word = rows[foundStart.row].Substring(foundStart.position, wordToPaint.Length);

                    wl.Add(wl1);
                }
                else
                {
                    //more than one line
                    for (int i = foundStart.row; i <= foundEnd.row; i++)
                    {
                        int start1 = 0;
                        int end1 = 0;
                        if (i == foundStart.row)
                            start1 = foundStart.position;
                        else
                            start1 = 0;

                        // Substring's end is exclusive, hence the +1 on the last matched
                        // character.
                        if (i == foundEnd.row)
                            end1 = foundEnd.position + 1;
                        else
                            end1 = rows[i].Length;

                        // A row in the middle of a match may be empty and gets no highlight.
                        if (rows[i].Length > 0)
                        {
                            wordLocation wl1;
                            wl1.row = i;
                            wl1.index = start1;
                            wl1.word = rows[i].Substring(start1, end1 - start1);

                            wl.Add(wl1);
                        }
                    }
                }
            }
            return wl;
        }

        private static wordIndex indexToRowPosition (int index, List<string> rows)
        {
            int absoluteStart = 0;
            int j = 0;
            wordIndex wi = new wordIndex();

            foreach(string row in rows)
            {
                // An empty row is never selected, because its length adds nothing.
                if (absoluteStart + row.Length > index)
                {
                    wi.row = j;
                    wi.position = index - absoluteStart;
                    break;
                }
                else
                    absoluteStart += row.Length;

                j++;
            }

            return wi;
        }

        private static List<int> getTextBasePoints(int rows)
        {
            List<int> rowsPositions = new List<int>();
            float fontHeight = f.Size;
            float spacebetweenLines = 5;
            // This uses the font size as the row height, with a 5 px gap between rows. Example: 3
            // rows at size 10 use 40; a 60 px cell leaves a margin of 10, giving rows at Y+10,
            // Y+25 and Y+40.
            float totalUsed = fontHeight * rows + spacebetweenLines * (rows - 1);
            float margins = (cellBounds.Height - totalUsed) / 2;

            int start = cellBounds.Y;

            for (int i = 0; i < rows; i++)
                rowsPositions.Add(start + (int)margins + (int)(fontHeight + spacebetweenLines) * i);

            return rowsPositions;
        }

        private static List<string> buildRows(string s)
        {
            List<string> rows = new List<string>();
            string remainigsOfTheText = s;

            while (remainigsOfTheText.Length > 0)
            {
                string rowText = "";

                while (remainigsOfTheText.Length > 0)
                {
                    nextWord word = getNextWord(remainigsOfTheText);

                    // The width is measured before the word is added, so a row can run past the
                    // cell by its last word. An empty row always takes the word, so a cell
                    // narrower than any word still moves on.
                    int length = getSize(rowText).Width;
                    if (length < cellBounds.Width || rowText == "")
                    {
                        remainigsOfTheText = word.remainigsOfTheText;

                        // A break closes the row even when it is empty, so a blank line keeps its
                        // own vertical slot.
                        if (word.newLineOnly)
                        {
                            rows.Add(rowText);
                            break;
                        }

                        rowText += word.word;

                        //add last (not complete) row
                        if (word.remainigsOfTheText.Length == 0)
                            rows.Add(rowText);
                    }
                    else
                    {
                        if (word.newLineOnly)
                            remainigsOfTheText = word.remainigsOfTheText;

                        // The word is not consumed here and starts the next row. A line break is
                        // consumed instead, so no extra empty row appears.
                        rows.Add(rowText);
                        rowText = "";
                    }
                }
            }

            return rows;
        }

        private static Size getSize(string s)
        {
            Size size = TextRenderer.MeasureText(g, s, f, cellBounds.Size);

            return size;
        }

        private static nextWord getNextWord(string s)
        {
            nextWord word = new nextWord();

            if (s.Length == 0)
            {
                word.newLineOnly = false;
                word.word = "";
                word.remainigsOfTheText = "";

                return word;
            }
            else if (s.IndexOf("\r\n") == 0)
            {
                word.newLineOnly = true;
                word.word = "";
                word.remainigsOfTheText = s.Remove(0, 2);

                return word;
            }
            else if (s.IndexOf("\n\r") == 0)
            {
                word.newLineOnly = true;
                word.word = "";
                word.remainigsOfTheText = s.Remove(0, 2);

                return word;
            }
            else if (s.IndexOf("\n") == 0)
            {
                word.newLineOnly = true;
                word.word = "";
                word.remainigsOfTheText = s.Remove(0, 1);

                return word;
            }
            else if (s.IndexOf("\r") == 0)
            {
                word.newLineOnly = true;
                word.word = "";
                word.remainigsOfTheText = s.Remove(0, 1);

                return word;
            }
            else
            {
                int i = 0;

                foreach (char c in s)
                {
                    i++;
                    if (c == ' ')
                    {
                        word.word += c.ToString();
                        word.remainigsOfTheText = s.Remove(0, i);

                        return word;
                    }
                    else if (c == '\r' || c == '\n')
                    {
                        // Step back so the line break stays at the front of the remainder and the
                        // next call returns it as a newLineOnly entry, while the word itself ends
                        // in a space. Example: "ab\ncd" gives word "ab " and remainder "\ncd".
                        i--;
                        word.word += " ";
                        word.remainigsOfTheText = s.Remove(0, i);

                        return word;
                    }
                    else
                        word.word += c.ToString();
                }
                word.remainigsOfTheText = "";
                word.newLineOnly = false;

                return word;
            }
        }
    }
}
