/*
 * Places a set of controls on an invisible grid of equal fields that starts at a padding offset
 * and spans as many whole columns as the document width allows. AutoOrder ignores where controls
 * are and lays them out one after another, left to right and then top to bottom. Fill first snaps
 * each control to the field nearest its current location. Any control whose field is already taken
 * is set aside, then moved to the next free field after that field. Occupancy is tracked per
 * column in lists that grow on demand, and Fill never clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Operator
{
    public class DocRaster
    {
        /// <summary>
        /// One list per column, indexed by row; rows past a column's count are treated as free.
        /// </summary>
        private List<List<bool>> _occupied;
        private int _columns;
        private int _fieldWidth;
        private int _fieldHeight;
        private int _paddingLeft;
        private int _paddingTop;

        public DocRaster(int docWidth, int fieldWidth, int fieldHeight, int paddingLeft, int paddingTop)
        {
            // Integer division drops a partial column, e.g. docWidth 450 and fieldWidth 100 give 4
            // columns.
            _columns = docWidth / fieldWidth;
            _occupied = new List<List<bool>>();
            for (int i = 0; i < _columns; i++)
            {
                _occupied.Insert(i, new List<bool>());
            }
            _fieldWidth = fieldWidth;
            _fieldHeight = fieldHeight;
            _paddingLeft = paddingLeft;
            _paddingTop = paddingTop;
        }

        /// <summary>
        /// Expects p.X below _columns; a short column is padded with false entries so that row p.Y
        /// can be written.
        /// </summary>
        private void SetOccupation(Point p, bool occupied)
        {
            if (p.Y < _occupied[p.X].Count)
            {
                _occupied[p.X][p.Y] = occupied;
                return;
            }
            for (int i = _occupied[p.X].Count; i < p.Y; i++)
            {
                _occupied[p.X].Insert(i, false);
            }
            _occupied[p.X].Insert(p.Y, occupied);
        }

        /// <summary>
        /// Fields outside the tracked range read as free rather than throwing.
        /// </summary>
        private bool IsOccupied(Point p)
        {
            bool occupied = false;;
            if ((p.X < _occupied.Count) && (p.Y < _occupied[p.X].Count))
            {
                occupied = _occupied[p.X][p.Y];
            }
            return occupied;
        }

        /// <summary>
        /// Does not read or change occupancy, so a later Fill still sees only its own placements.
        /// </summary>
        public void AutoOrder(ref List<Control> movableCtrls)
        {
            int nextFree = 0; // index des nächsten Freien Platzes
            if (_columns == 0)
            { 
                return;
            }
            int row;
            int col;
            foreach (Control ctrl in movableCtrls)
            {
                row = nextFree / _columns;
                col = nextFree % _columns;
                ctrl.Location = GetButtonPositon(col, row);
                nextFree++;
            }
        }

        /// <summary>
        /// Done in two passes so that every control sitting on a free field keeps it before any
        /// displaced control takes a slot.
        /// </summary>
        public void Fill(ref List<Control> movableCtrls)
        {
            if (_columns <= 0)
            {
                return;
            }
            List<Control> order = new List<Control>();
            Point p;
            int index;
            int row;
            int col;
            foreach (Control ctrl in movableCtrls)
            {
                p = GetNearestField(ctrl.Location);
                if (IsOccupied(p))
                {
                    order.Add(ctrl);
                    continue;
                }
                SetOccupation(p, true);
                ctrl.Location = GetButtonPositon(p.X, p.Y);
            }
            foreach (Control ctrl in order)
            {
                p = GetNearestField(ctrl.Location);
                // Scanning runs in row-major order and wraps to the next row, e.g. with 4 columns
                // field (3,1) is index 7 and index 8 is (0,2).
                index = p.Y * _columns + p.X;
                // Rows are unbounded, so the scan always ends at a free field.
                while (true)
                {
                    row = index / _columns;
                    col = index % _columns;
                    if (!IsOccupied(new Point(col, row)))
                    {
                        SetOccupation(new Point(col, row), true);
                        ctrl.Location = GetButtonPositon(col, row);
                        break;
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Compares squared distances from p to the top-left corner of each candidate field, and
        /// only the first strict minimum wins ties. With 100x50 fields, no padding and p (230,40),
        /// field (2,1) at (200,50) scores 1000 and beats (2,0) at 2500.
        /// </summary>
        private Point GetNearestField(Point p)
        {
            // Only one column and one row beyond p's cell are checked, and columns are clamped to
            // the grid.
            int cMax = p.X / _fieldWidth + 1;
            if ((_columns - 1) < cMax)
            {
                cMax = _columns - 1;
            } 
            int rMax = p.Y / _fieldHeight + 1;
            
            int distMin = int.MaxValue;
            Point returnPoint = new Point(0, 0);
            for (int c = 0; c <= cMax; c++)
            {
                for (int r = 0; r <= rMax; r++)
                {
                    Point gridPoint = GetButtonPositon(c, r);
                    int dist = ((gridPoint.X - p.X) * (gridPoint.X - p.X)) + 
                           ((gridPoint.Y - p.Y) * (gridPoint.Y - p.Y));
                    if (dist < distMin)
                    {
                        distMin = dist;
                        returnPoint = new Point(c, r);
                    }
                }
            }
            return returnPoint;
        }

        private Point GetButtonPositon(int col, int row)
        {
            return new Point(_fieldWidth * col + _paddingLeft, _fieldHeight * row + _paddingTop);
        }
    }
}
