/*
 * Draws an integer as a row of PackedSprite glyphs, each a clone of the Image template frozen on
 * the frame for its digit, or on frame 10 for a comma. Setting Number formats the value by option,
 * then SetNumber lays the characters out left to right and shifts the object for alignment.
 * Sprites are pooled in conImage and reused. Before each layout, Init parks the whole pool out of
 * view, so only the current string's characters stay in the row. Each layout starts from vOrgPos,
 * captured in Awake, so alignment shifts do not add up across calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class ImageNumber : MonoBehaviour {
    public enum Align
    {
        Left,
        Center,
        Right
    }
    public enum Option
    {
        None,
        Suffix,
        PreFix,
        Comma,
        Time
    }
    
    public Align              align           = Align.Center;
    public PackedSprite       Image;
    /// <summary>
    /// Pool of glyph sprites where index i draws character i; the code here only appends to it,
    /// cloning Image when a string is longer than any drawn before.
    /// </summary>
    public List<PackedSprite> conImage        = new List<PackedSprite>();
    public Option             option;
    private string            strNumber;
    public float              size            = 1.0f;

    Color                     color           = new Color(1.0f, 1.0f, 1.0f, 1.0f);

    /// <summary>
    /// Per-glyph trim: entries 0 to 9 are for the digits and entry 10 is for any non-digit. Each
    /// entry narrows that glyph's slot and pulls every later glyph left by the same amount.
    /// </summary>
    public float[]            Offset          = new float[11];
    public float              spacing;
        
    Vector3                   vOrgPos;
   
	void Awake () 
    {
        vOrgPos = gameObject.transform.localPosition;
	}
    
    void Start ()
    {
        // Time mode starts out showing "00,00,00".
        if (option == Option.Time)
        {
            Number = 0;
        }    
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    
    void SetNumber(string str)
    {
        Init();
        gameObject.transform.localPosition = vOrgPos;

        // The added comma is drawn with frame 10, like any other non-digit.
        if (option == Option.PreFix)
        {
    		str = "," + str;
   		}
        else if(option == Option.Suffix)
        {
			str += ",";
        }

        // Sum of the Offset entries of the glyphs already placed, which is subtracted from each
        // later glyph's x.
        float step = 0;
        for( int i = 0 ; i < str.Length ; i++ )
        {
            PackedSprite spr;   
            
            if (i < conImage.Count)
            {
                spr = conImage[i];
                spr.Color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
            else
            {
                // No pooled sprite exists for this index yet, so clone the template and call its
                // Start before PlayAnim is used below, then append it so pool index stays equal to
                // character index.
                spr = ((GameObject)GameObject.Instantiate(this.Image.gameObject)).GetComponent<PackedSprite>();
                spr.Start();
                conImage.Add(spr);
            }

            spr.transform.parent = this.gameObject.transform;

            // These branches run only on the last character, after the final else has given each
            // earlier glyph full scale. They shrink to size/2.4 the slots where "#,#" puts commas:
            // "123,456,789" shrinks 3 and 7, "12,345,678" shrinks 2 and 6, "1,234,567" shrinks 1
            // and 5, and "123,456" shrinks 3. Other lengths, such as the 8-character Time string,
            // keep every glyph full size; shrinking changes scale only, not spacing.
            if (i == str.Length - 1 && str.Length == 11) //자릿수가 11개이일때 
            {
                conImage[0].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[1].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[2].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[4].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[5].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[6].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[8].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[9].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[10].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[3].transform.localScale = new Vector3(size / 2.4f, size / 2.4f, 1.0f);
                conImage[7].transform.localScale = new Vector3(size / 2.4f, size / 2.4f, 1.0f);
            }
            else if (i == str.Length - 1 && str.Length == 10) //자릿수가 10개 일때 
            {
                conImage[0].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[1].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[3].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[4].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[5].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[7].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[8].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[9].transform.localScale = new Vector3(size, size, 1.0f);

                conImage[2].transform.localScale = new Vector3(size / 2.4f, size / 2.4f, 1.0f);
                conImage[6].transform.localScale = new Vector3(size / 2.4f, size / 2.4f, 1.0f);
            }
            else if (i == str.Length - 1 && str.Length == 9) //자릿수가 9개 일때 
            {
                conImage[0].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[1].transform.localScale = new Vector3(size / 2.4f, size / 2.4f, 1.0f);
                conImage[3].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[4].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[5].transform.localScale = new Vector3(size / 2.4f, size / 2.4f, 1.0f);
                conImage[7].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[8].transform.localScale = new Vector3(size, size, 1.0f);
            }
            else if (i == str.Length - 1 && str.Length == 7) //자릿수가 7개 일때 
            {
                conImage[0].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[1].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[2].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[3].transform.localScale = new Vector3(size / 2.4f, size / 2.4f, 1.0f);
                conImage[4].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[5].transform.localScale = new Vector3(size, size, 1.0f);
                conImage[6].transform.localScale = new Vector3(size, size, 1.0f);
            }
            else
            {
                spr.transform.localScale = new Vector3(size, size, 1.0f);
            }
            // x starts at 0 so the expressions below set it outright; z is -1 in this object's
            // space.
            spr.transform.localPosition = new Vector3(0, 0, -1);

            int num = 0;
            if (!int.TryParse(str[i].ToString(), out num))
            {
                //특문
                spr.PlayAnim(0);
                spr.SetCurFrame(10);
                spr.PauseAnim();

                // Centre x = (width - Offset) * size / 2 + i * width * size - step + i * spacing.
                // With width 20, size 1, spacing 0 and every Offset 4, glyph 0 sits at 8 and glyph
                // 1 at 8 + 20 - 4 = 24.
                spr.transform.localPosition = new Vector3(spr.transform.localPosition.x + (Image.width - Offset[10]) * size / 2.0f + (i * Image.width * size - step) + i * spacing, 0, spr.transform.localPosition.z);
                step += Offset[10];
            }
            else
            {
                spr.PlayAnim(0);
                spr.SetCurFrame(num);
                spr.PauseAnim();
                spr.transform.localPosition = new Vector3(spr.transform.localPosition.x + (Image.width - Offset[num]) * size / 2.0f + (i * Image.width * size - step) + i * spacing, 0, spr.transform.localPosition.z);
                step += Offset[num];
            }

            spr.Color = color;
        }

        // The span runs from the first glyph's left edge to the last glyph's right edge, each
        // taken as a full scaled width. Right moves the object left by the whole span, Center by
        // half, and Left not at all. The string must be non-empty, since conImage[str.Length - 1]
        // is read.
        if(align == Align.Right)
        {
            float nOffset = conImage[str.Length - 1].transform.localPosition.x + Image.width * size / 2.0f - (conImage[0].transform.localPosition.x - Image.width * size / 2.0f);
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x - nOffset, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
        }
        else if (align == Align.Center)
        {
            float nOffset = conImage[str.Length - 1].transform.localPosition.x + Image.width * size / 2.0f - (conImage[0].transform.localPosition.x - Image.width * size / 2.0f);
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x - nOffset / 2, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
        }
    }

    void SetNumber(PackedSprite spr, string str)
    {
        int num = 0;
        if (!int.TryParse(str, out num))
        {
            //특문
            spr.PlayAnim(0);
            spr.SetCurFrame(10);
            spr.PauseAnim();
        }
        else
        {
            spr.PlayAnim(0);
            spr.SetCurFrame(num);
            spr.PauseAnim();
        }
    }
    
    /// <summary>
    /// Moves each pooled sprite to y = 100000 instead of disabling it, which takes leftovers from a
    /// longer earlier string out of the row.
    /// </summary>
    void Init()
    {
        for(int i = 0 ; i < conImage.Count ; i++ )
        {
            conImage[i].transform.localPosition = new Vector3(0,100000,0);
        }
    }

    /// <summary>
    /// The getter strips the commas from the last formatted string and parses the digits; in Time
    /// mode it returns 0 instead.
    /// </summary>
    public int Number
    {
        get
        {
            if(option != Option.Time)
            {
                System.Text.StringBuilder valStr = new System.Text.StringBuilder(strNumber);
                valStr.Replace(@",", string.Empty);        
                return int.Parse(valStr.ToString());
            }
            else
            {
                return 0;
            }
        }
        set
        {
            if (option == Option.Comma)
            {
                // With "#,#", zero formats as an empty string, hence the "0" fallback; 1234567
                // becomes "1,234,567".
                strNumber = (string.IsNullOrEmpty(value.ToString("#,#")) == true ? 0.ToString() : value.ToString("#,#"));
            }
            else if(option == Option.Time)
            {
                // value is in milliseconds, written as two-digit minutes, seconds and hundredths
                // split by commas: 125430 gives "02,05,43".
                strNumber = (value / 60000).ToString("00") + ",";
                strNumber += (value % 60000 / 1000).ToString("00") + ",";
                strNumber += (value % 60000 % 1000 / 10).ToString("00");
            }
            else
            {
                strNumber = value.ToString();
            }
            SetNumber(strNumber);
        }
    }

    public Color fontColor
    {
        // Recolours every pooled sprite at once and keeps the colour for later layouts.
        set
        {
            if (conImage.Count <= 0)
                return;

            for (int i = 0; i < conImage.Count;i++ )
            {
                conImage[i].Color = value;
            }
            color = value;
        }
        get
        {
            return color;
        }
    }

   
}
