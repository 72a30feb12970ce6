/*
 * Widens the letter spacing of a UI Text by shifting each character's vertices right in proportion
 * to its position within its line. Line turns each newline-separated line into a range of six
 * stream vertices per character. ModifyMesh moves those vertices and writes them back into the
 * four-vertex quads that the VertexHelper stores.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Line
{
    private int _startVertexIndex;
    private int _endVertexIndex;
    private int _vertexCount;

    /// <summary>
    /// Each character takes six stream vertices, so Line(12, 3) covers vertices 12 to 29, which is
    /// 18 vertices.
    /// </summary>
    public Line(int startVertexIndex, int length)
    {
        _startVertexIndex = startVertexIndex;
        _endVertexIndex = length * 6 - 1 + startVertexIndex;
        _vertexCount = length * 6;
    }
    public int StartVertexIndex
    {
        get
        {
            return _startVertexIndex;
        }
    }
    public int EndVertexIndex
    {
        get
        {
            return _endVertexIndex;
        }
    }
    public int VertexCount
    {
        get
        {
            return _vertexCount;
        }
    }
}

[AddComponentMenu("UI/Effects/TextSpacing")]
public class TextSpacing : BaseMeshEffect
{
    public float _textSpacing = 1f;

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive() || vh.currentVertCount == 0)
        {
            return;
        }
        Text _text = this.GetComponent<Text>();
        if (_text == null)
        {
            Debug.LogError("Missing Text component");
            return;
        }
        List<UIVertex> _vetexts = new List<UIVertex>();
        vh.GetUIVertexStream(_vetexts);
        int _startVertexIndex = vh.currentIndexCount;

        //split mutiLine Text
        string[] newLineSplit = _text.text.Split('\n');
        Line[] _lines = new Line[newLineSplit.Length];
        // The first and middle lines count one extra character for the newline that ends them, so
        // the next line starts after that quad.
        for (int i = 0; i < _lines.Length; i++)
        {
            if (i == 0)
            {
                _lines[i] = new Line(0, newLineSplit[i].Length + 1);
            }
            else if (i > 0 && i < _lines.Length - 1)
            {
                _lines[i] = new Line(_lines[i - 1].EndVertexIndex + 1, newLineSplit[i].Length + 1);
            }
            else
            {
                _lines[i] = new Line(_lines[i - 1].EndVertexIndex + 1, newLineSplit[i].Length);
            }
        }
        for (int i = 0; i < _lines.Length; i++)
        {
            // Starting six vertices in skips the line's first character, whose offset is zero;
            // with spacing 2, the third character ((j - start) / 6 = 2) moves 4 units right.
            for (int j = _lines[i].StartVertexIndex + 6; j <= _lines[i].EndVertexIndex; j++)
            {
                // Indexes past the generated stream are skipped rather than read.
                if (j < 0 || j >= _vetexts.Count) continue;
                UIVertex _vertext = _vetexts[j];
                _vertext.position += new Vector3(_textSpacing * ((j - _lines[i].StartVertexIndex) / 6), 0, 0);

                _vetexts[j] = _vertext;
                // The stream stores each quad as corners 0,1,2,2,3,0, so offsets 0 to 2 and 4 map
                // to quad corners 0 to 2 and 3; offsets 3 and 5 are duplicates.
                if (j % 6 <= 2)
                {
                    vh.SetUIVertex(_vertext, (j / 6) * 4 + j % 6);
                }
                if (j % 6 == 4)
                {
                    vh.SetUIVertex(_vertext, ((j / 6) * 4) + (j % 6) - 1);
                }
            }
        }
    }


}
