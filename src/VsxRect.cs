/*
 * Integer rectangle stored as four edge coordinates, with copy construction, settable edges, and
 * width and height that ignore edge order.
 */
using System;
using System.Windows;

public class VsxRect
{
    int m_left;
    int m_top;
    int m_right;
    int m_bottom;
    public VsxRect(int l, int t, int r, int b)
    {
        SetRect(l, t, r, b);
    }

    public VsxRect()
    {
        SetRect(0, 0, 0, 0);
    }

    public VsxRect(VsxRect rect)
    {
        SetRect(rect.Left, rect.Top, rect.Right, rect.Bottom);
    }

    /// <summary>
    /// Stores the edges as given, without swapping, so left may exceed right.
    /// </summary>
    public void SetRect(int l, int t, int r, int b)
    {
        m_left = l;
        m_top = t;
        m_right = r;
        m_bottom = b;
    }

    public int Left
    {
        get
        {
            return (m_left);
        }
        set
        {
            m_left = value;
        }
    }

    public int Top
    {
        get
        {
            return (m_top);
        }
        set
        {
            m_top = value;
        }
    }

    public int Right
    {
        get
        {
            return (m_right);
        }
        set
        {
            m_right = value;
        }
    }

    public int Bottom
    {
        get
        {
            return (m_bottom);
        }
        set
        {
            m_bottom = value;
        }
    }

    /// <summary>
    /// Absolute difference, so the order of the edges does not matter: left 10 and right 4 give 6.
    /// </summary>
    public int Width()
    {
        return (Math.Abs(m_right - m_left));
    }

    /// <summary>
    /// Works the same way as Width: top 3 and bottom 8 give 5.
    /// </summary>
    public int Height()
    {
        return (Math.Abs(m_top - m_bottom));
    }
}
