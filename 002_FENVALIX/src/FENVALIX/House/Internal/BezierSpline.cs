/*
 * Holds an editable chain of Bézier curves in local space and answers world-space position and
 * tangent queries. Points at multiples of 3 are anchors, with two handles between each pair, so n
 * cubic curves use 3n+1 points; a list of exactly three points is a single quadratic curve.
 * m_Modes keeps one mode per anchor. The editing methods reshape handles through EnforceMode and
 * then raise OnChanged so the drawers rebuild their meshes. While Loop is on, the last anchor is
 * kept equal to the first.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
namespace FENVALIX.House.Internal
{
    public class BezierSpline : MonoBehaviour
    {
        [SerializeField]
        private List<Vector3> m_Points;
        /// <summary>
        /// A handle at index i uses mode (i + 1) / 3, so handles 2 and 4 both belong to the anchor
        /// at 3.
        /// </summary>
        [SerializeField]
        private List<BezierControlPointMode> m_Modes;
        [SerializeField]
        private bool _loop;
        public int m_StepPerCurve = 10;
        public bool Loop
        {
            get
            {
                return _loop;
            }
            // Re-applying point 0 has a zero delta, so SetControlPoint only copies it onto the
            // last anchor, enforces the mode and raises OnChanged; switching the loop off leaves
            // the points as they are.
            set
            {
                _loop = value;
                if (_loop)
                {
                    m_Modes[m_Modes.Count - 1] = m_Modes[0];
                    SetControlPoint(0, m_Points[0]);
                }
            }
        }
        public event OnCurveChanged OnChanged;

        public int ControlPointCount
        {
            get { return m_Points.Count; }
        }

        public Vector3 GetControlPoint(int index)
        {
            return m_Points[index];
        }

        /// <summary>
        /// Moving an anchor drags its neighbouring handles by the same delta, so the tangents keep
        /// their shape. Moving a handle moves only that point before EnforceMode adjusts the
        /// opposite one. In the three-point form only index 0 passes the anchor test.
        /// </summary>
        public void SetControlPoint(int index, Vector3 point)
        {
            if (index % 3 == 0)
            {
                Vector3 delta = point - m_Points[index];
                // In a loop the first and last anchors are one point, so moving either one moves
                // both, along with handle 1 and the handle before the end.
                if (_loop)
                {
                    if (index == 0)
                    {
                        m_Points[1] += delta;
                        m_Points[m_Points.Count - 2] += delta;
                        m_Points[m_Points.Count - 1] = point;
                    }
                    else if (index == m_Points.Count - 1)
                    {
                        m_Points[0] = point;
                        m_Points[1] += delta;
                        m_Points[index - 1] += delta;
                    }
                    else
                    {
                        m_Points[index - 1] += delta;
                        m_Points[index + 1] += delta;
                    }
                }
                else
                {
                    // An open end has only one neighbouring handle, so the bounds checks skip the
                    // missing side.
                    if (index > 0)
                    {
                        m_Points[index - 1] += delta;
                    }
                    if (index + 1 < m_Points.Count)
                    {
                        m_Points[index + 1] += delta;
                    }
                }
            }
            m_Points[index] = point;
            EnforceMode(index);
            if (OnChanged != null)
                OnChanged();
        }

        public BezierControlPointMode GetControlPointMode(int index)
        {
            if (m_Points.Count == 3)
            {
                return m_Modes[0];
            }
            // Index 5 gives (5+1)/3 = 2, which is the anchor at 6.
            return m_Modes[(index + 1) / 3];
        }

        public void SetControlPointMode(int index, BezierControlPointMode mode)
        {
            int modeIndex = m_Points.Count == 3 ? 0 : (index + 1) / 3;
            m_Modes[modeIndex] = mode;
            // The loop's first and last anchors share a mode, so changing either one writes both.
            if (_loop)
            {
                if (modeIndex == 0)
                {
                    m_Modes[m_Modes.Count - 1] = mode;
                }
                else if (modeIndex == m_Modes.Count - 1)
                {
                    m_Modes[0] = mode;
                }
            }
            EnforceMode(index);
            if (OnChanged != null)
                OnChanged();
        }

        public int CurveCount
        {
            get
            {
                if (m_Points.Count == 3)
                {
                    return 1;
                }
                // Seven points give (7-1)/3 = 2 curves.
                return (m_Points.Count - 1) / 3;
            }
        }
        public void Reset()
        {
            m_Points = new List<Vector3>() {
            new Vector3(1f, 0f, 0f),
            new Vector3(2.5f, 0f, 0f),
            new Vector3(4f, 0f, 0f)
            };
            m_Modes = new List<BezierControlPointMode>{
            BezierControlPointMode.Free
            };
            if (OnChanged != null) OnChanged();
        }

        public Vector3 GetPoint(float t)
        {
            if (m_Points.Count == 3)
            {
                t = Mathf.Clamp01(t);
                return transform.TransformPoint(Bezier.GetPoint(m_Points[0], m_Points[1], m_Points[2], t));
            }
            else
            {
                // Scales t over all curves and splits it into a curve index and a local parameter.
                // With two curves, t = 0.75 becomes 1.5, which selects curve 1 (points 3 to 6) at
                // local 0.5. A t at or above 1 is handled separately, so it selects the end of the
                // last curve rather than indexing past the list.
                int i;
                if (t >= 1f)
                {
                    t = 1f;
                    i = m_Points.Count - 4;
                }
                else
                {
                    t = Mathf.Clamp01(t) * CurveCount;
                    i = (int)t;
                    t -= i;
                    i *= 3;
                }
                return transform.TransformPoint(Bezier.GetPoint(m_Points[i], m_Points[i + 1], m_Points[i + 2], m_Points[i + 3], t));
            }
            
        }

        /// <summary>
        /// Curve selection is the same as in GetPoint; the result is a world vector and is not
        /// normalized.
        /// </summary>
        public Vector3 GetVelocity(float t)
        {
            if (m_Points.Count == 3)
            {
                t = Mathf.Clamp01(t);
                return transform.TransformPoint(Bezier.GetFirstDerivative(m_Points[0], m_Points[1], m_Points[2], t)) - transform.position;
            }
            else
            {
                int i;
                if (t >= 1f)
                {
                    t = 1f;
                    i = m_Points.Count - 4;
                }
                else
                {
                    t = Mathf.Clamp01(t) * CurveCount;
                    i = (int)t;
                    t -= i;
                    i *= 3;
                }
                return transform.TransformPoint(Bezier.GetFirstDerivative(m_Points[i], m_Points[i + 1], m_Points[i + 2], m_Points[i + 3], t)) - transform.position;
            }
           
        }

        /// <summary>
        /// Returns the points that move with the anchor owning index, as RangeInt(start, length):
        /// the first anchor and its handle, the last anchor and the handle before it, or handle,
        /// anchor and handle in between. The three-point form gives points 0 and 1.
        /// </summary>
        public RangeInt GetRelatedCPIndexRange(int index)
        {
            RangeInt res;
            if (m_Points.Count == 3)
                res = new RangeInt(0, 2);
            else
            {
                int cpIndex = (index + 1) / 3 * 3;
                if (cpIndex == 0)
                    res = new RangeInt(0, 2);
                else if (cpIndex == m_Points.Count - 1)
                {
                    res = new RangeInt(cpIndex - 1, 2);
                }
                else
                {
                    res = new RangeInt(cpIndex - 1, 3);
                }
            }
            return res;
        }

        /// <summary>
        /// At the start, this removes the anchor, its handle and the next incoming handle, so point
        /// 3 becomes the first anchor. At the end it removes the last two handles and the anchor.
        /// Elsewhere it removes handle, anchor and handle, which joins the neighbouring curves.
        /// </summary>
        private RangeInt GetDeleteCPIndexRange(int index)
        {
            RangeInt res;

            int cpIndex = (index + 1) / 3 * 3;
            if (cpIndex == 0)
                res = new RangeInt(0, 3);
            else if (cpIndex == m_Points.Count - 1)
            {
                res = new RangeInt(cpIndex - 2, 3);
            }
            else
            {
                res = new RangeInt(cpIndex - 1, 3);
            }

            return res;
        }
        public Vector3 GetDirection(float t)
        {
            return GetVelocity(t).normalized;
        }

        /// <summary>
        /// A three-point list is first turned into an equal cubic by degree elevation, with new
        /// handles P0/3 + 2Q1/3 and 2Q1/3 + Q2/3.
        /// </summary>
        public void AddCurve()
        {
            if (m_Points.Count == 3)
            {
                // Inserting at 2 before overwriting index 1 keeps the original middle point at
                // index 1 for both formulas.
                m_Points.Insert(2, 0.6666667f * m_Points[1] + 0.33333334f * m_Points[2]);
                m_Points[1] = 0.33333334f * m_Points[0] + 0.6666667f * m_Points[1];
                m_Modes.Add(m_Modes[0]);
            }
            // The new handles and anchor sit 1, 2 and 3 units along x from the current end.
            Vector3 point = m_Points[m_Points.Count - 1];
            point.x += 1f;
            m_Points.Add(point);
            point.x += 1f;
            m_Points.Add(point);
            point.x += 1f;
            m_Points.Add(point);

            m_Modes.Add(m_Modes[m_Modes.Count - 1]);
            // Count - 4 is the former end anchor, which now joins two curves.
            EnforceMode(m_Points.Count - 4);

            if (_loop)
            {
                m_Points[m_Points.Count - 1] = m_Points[0];
                m_Modes[m_Modes.Count - 1] = m_Modes[0];
                EnforceMode(0);
            }
            if (OnChanged != null) OnChanged();
        }

        /// <summary>
        /// Picks the nearest of 101 samples (t = 0, 0.01 … 1) to position and splits there. Samples
        /// 1000 units or more away are never chosen; if none is nearer, t stays 0.
        /// </summary>
        public void InsertPoint(Vector3 position)
        {
            float minDistance = 1000f;
            float resT = 0f;
            float testStep = 100f;
            for (int i = 0; i <= testStep; i++)
            {
                float t = i / testStep;
                Vector3 posOnCurve = GetPoint(t);
                float dis = Vector3.Distance(position, posOnCurve);
                if (dis < minDistance)
                {
                    minDistance = dis;
                    resT = t;
                }
            }
            resT = Mathf.Clamp01(resT) * CurveCount;
            int curveIndex = (int)resT;
            resT -= curveIndex;
            // A nearest sample at t = 1 gives curveIndex == CurveCount, which is mapped to the end
            // of the last curve.
            if (curveIndex >= CurveCount && curveIndex > 0)
            {
                curveIndex = CurveCount - 1;
                resT = 1f;
            }
            InsertPoint(curveIndex, resT);
        }
        /// <summary>
        /// Splits curve curveIndex at t, adding one anchor and two handles. The three-point form is
        /// instead converted to an equal cubic with two Mirrored modes, regardless of curveIndex
        /// and t.
        /// </summary>
        public void InsertPoint(int curveIndex, float t = 0.5f)
        {
            if (curveIndex < 0 || curveIndex > CurveCount)
                return;
            int pointIndex = curveIndex * 3;
            if (m_Points.Count == 3)
            {
                Vector3 pointA = m_Points[0];
                Vector3 pointB = 0.33333334f * m_Points[0] + 0.6666667f * m_Points[1];
                Vector3 pointC = 0.6666667f * m_Points[1] + 0.33333334f * m_Points[2];
                Vector3 pointD = m_Points[2];
                m_Points = new List<Vector3> { pointA, pointB, pointC, pointD };
                m_Modes = new List<BezierControlPointMode> { BezierControlPointMode.Mirrored, BezierControlPointMode.Mirrored };
            }
            else
            {
                // The four control points are replaced by the seven from Bezier.AddPoints, so the
                // new anchor lands at pointIndex + 3.
                var newPoints = Bezier.AddPoints(m_Points[pointIndex], m_Points[pointIndex + 1],m_Points[pointIndex + 2],m_Points[pointIndex + 3], t);
                m_Points.RemoveRange(pointIndex, 4);
                for (int i = 0; i < 7; i++)
                {
                    m_Points.Insert(pointIndex + i, newPoints[i]);
                }
                //处理Modes
                int modeIndex = curveIndex + 1;
                BezierControlPointMode newMode;
                // The new anchor copies the mode of the curve's end anchor and is inserted before
                // it; modes [A, B] with curveIndex 0 become [A, B, B].
                if (modeIndex >= m_Modes.Count)
                {
                    modeIndex = m_Modes.Count;
                    newMode = m_Modes[m_Modes.Count - 1];
                }
                else
                {
                    newMode = m_Modes[modeIndex];
                }
                m_Modes.Insert(modeIndex, newMode);
            }
            EnforceMode(pointIndex);
            if (OnChanged != null) OnChanged();
        }

        /// <summary>
        /// A single cubic collapses to a quadratic whose middle point is where the start and end
        /// tangent lines meet. When the intersection call returns false, the midpoint of the ends
        /// is used instead.
        /// </summary>
        public void DeletePoint(int pointIndex)
        {
            if (CurveCount == 1 && m_Points.Count == 3)
                return;
            if (m_Points.Count == 4)
            {
                Vector3 p0 = m_Points[0];
                Vector3 p3 = m_Points[3];
                Vector3 p1;
                if(!Math3D.LineLineIntersection(out p1, p0, m_Points[1] - m_Points[0],p3, m_Points[3] - m_Points[2]))
                {
                    p1 = (p0 + p3) * 0.5f;
                }
                m_Points = new List<Vector3> {
                p0, p1, p3
            };
                m_Modes = new List<BezierControlPointMode> {
                BezierControlPointMode.Free
            };
            }
            else
            {
                RangeInt range = GetDeleteCPIndexRange(pointIndex);
                // RangeInt.end is start + length, so three points are removed.
                m_Points.RemoveRange(range.start, range.end - range.start);
                // The deleted anchor's mode is removed with it.
                int nowModeIndex = (pointIndex + 1) / 3;
                m_Modes.RemoveAt(nowModeIndex);
            }
            if (OnChanged != null) OnChanged();
        }

        /// <summary>
        /// Sums the polyline through steps + 1 evenly spaced parameters; a steps value of 0 or less
        /// gives 0.
        /// </summary>
        public float Length(int steps)
        {
            float length = 0f;
            // 获取step等分点到起点的距离
            Vector3 lastPoint = GetPoint(0f);
            for (int i = 1; i <= steps; i++)
            {
                Vector3 point = GetPoint((float)i / steps);
                length += Vector3.Distance(lastPoint, point);
                lastPoint = point;
            }
            return length;
        }
        /// <summary>
        /// Reshapes the handle opposite the edited side around the anchor owning index. It does
        /// nothing in the three-point form, in Free mode, or at the ends of an open spline. The
        /// handle on the edited side stays put, and the other is pointed straight away from it, at
        /// equal length or, in Aligned mode, at its own length.
        /// </summary>
        private void EnforceMode(int index)
        {
            if (m_Points.Count == 3)
                return;
            int modeIndex = (index + 1) / 3;
            BezierControlPointMode mode = m_Modes[modeIndex];
            if (mode == BezierControlPointMode.Free || !_loop && (modeIndex == 0 || modeIndex == m_Modes.Count - 1))
            {
                return;
            }

            int middleIndex = modeIndex * 3;
            int fixedIndex, enforcedIndex;
            // Out-of-range indices wrap to the handles around the closing anchor; this happens
            // only in a loop, since open ends have already returned.
            if (index < middleIndex)
            {
                fixedIndex = middleIndex - 1;
                if (fixedIndex < 0)
                {
                    fixedIndex = m_Points.Count - 2;
                }
                enforcedIndex = middleIndex + 1;
                if (enforcedIndex >= m_Points.Count)
                {
                    enforcedIndex = 1;
                }
            }
            else
            {
                fixedIndex = middleIndex + 1;
                if (fixedIndex >= m_Points.Count)
                {
                    fixedIndex = 1;
                }
                enforcedIndex = middleIndex - 1;
                if (enforcedIndex < 0)
                {
                    enforcedIndex = m_Points.Count - 2;
                }
            }

            // With the anchor at the origin, the fixed handle at (-1,0,0) and the other at
            // (0,2,0), Aligned gives (2,0,0) and any other non-Free mode gives (1,0,0).
            Vector3 middle = m_Points[middleIndex];
            Vector3 enforcedTangent = middle - m_Points[fixedIndex];
            if (mode == BezierControlPointMode.Aligned)
            {
                enforcedTangent =
                    enforcedTangent.normalized *
                    Vector3.Distance(middle, m_Points[enforcedIndex]);
            }
            m_Points[enforcedIndex] = middle + enforcedTangent;
        }
    }
}
