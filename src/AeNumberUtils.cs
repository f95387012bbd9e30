/*
 * Writes a non-negative integer into a row of digit layers, one per decimal place, named by the
 * base name plus "1", "10", "100" and so on. It sets each layer's sprite and visibility.
 */
using Garrimex;
using UnityEngine;

public class AeNumberUtils
{

    public AeNumberUtils()
    {
    }
    // 静的メソッド

    // 右詰/左詰
    // _num はマイナス対応していない
    // _countStop = false の場合、桁数を越える数だとレイヤー名が設定されていないのでErrorになる
    public static void SetAeNumber(AePlayer _ae, string _aeLayerName, Atlas _spriteAtlas, string _spriteName, int _digit, int _num, bool _countStop = true, bool _dispHead0 = true, bool _alignLeft = true)
    {
        //マイナスは考慮しない
        if (_num < 0) _num *= -1;

        // The cap is the largest number that fits: three digits give 9 + 90 + 900 = 999.
        if (_countStop)
        {
            int limit = 0;
            for (int i = 0; i < _digit; i++ )
            {
                int n = 1;
                for (int j = 0; j < i; j++) n *= 10;
                limit += 9 * n;
            }

            if (_num > limit) _num = limit;
        }
        //各ケタ起こす
        int[] digit = new int[_digit];

        // Digits come out in three passes, lowest first. For 472 in three slots the remainders are
        // 2, 72, 472; subtracting gives 2, 70, 400; dividing gives 2, 7, 4.
        for (int i = 0; i < _digit; i++)
        {
            int n = 10;
            for (int j = 0; j < i; j++) n *= 10;

            digit[i] = _num % n;
        }

        for (int i = _digit-1; i > 0; i--)
        {
            digit[i] -= digit[i - 1];
        }

        for (int i = 1; i < _digit; i++)
        {
            int n = 1;
            for (int j = 0; j < i; j++) n *= 10;

            digit[i] /= n;
        }


        bool[] visible_table = new bool[_digit];

        for(int i=0; i<_digit; i++) visible_table[i] = true;

        // While the top slot is 0, the digits shift up one slot and the emptied low slot is
        // hidden. 472 in five slots ends as 2, 7, 4 in slots 2 to 4, with slots 0 and 1 hidden.
        // After at most _digit - 1 shifts the top slot stays visible, so 0 still shows one digit.
        if (_alignLeft)        //左詰
        {
            for (int i = 0; i < _digit - 1; i++)
            {
                if (digit[_digit - 1] == 0)     //一番上のケタが０
                {
                    for (int j = _digit - 1; j > i; j--)
                    {
                        digit[j] = digit[j - 1];
                    }
                    digit[i] = 0;
                    visible_table[i] = false;
                }
                else
                {
                    break;
                }
            }
        }
        else                   //右詰
        {
            if (!_dispHead0)    //先頭ゼロを表示しない
            {
                // Leading zeros are hidden from the top down, stopping at slot 1, so slot 0 always
                // shows.
                for (int i = _digit - 1; i > 0; i--)
                {
                    if (digit[i] == 0)
                    {
                        visible_table[i] = false;
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        //レイヤー名
        string[] layer = new string[_digit];
        for (int i = 0; i < _digit; i++)
        {
            layer[i] = "1";
            for (int j = 0; j < i; j++) layer[i] += "0";
        }

        for (int i = 0; i < _digit; i++)
        {
            // The sprite name is the given name followed by the digit, such as the name plus "7".
            _ae[_aeLayerName + layer[i]].Texture = _spriteAtlas[_spriteName + digit[i]];
            _ae[_aeLayerName + layer[i]].Visible = visible_table[i];
        }
    }


    // スプライトアトラス操作できないAePlayserに対応
    public static void SetAeNumber(AePlayer _ae, string _aeLayerName, int _digit, bool _visible = true)
    {
        //レイヤー名
        string[] layer = new string[_digit];
        for (int i = 0; i < _digit; i++)
        {
            layer[i] = "1";
            for (int j = 0; j < i; j++) layer[i] += "0";
        }

        for (int i = 0; i < _digit; i++)
        {
            _ae[_aeLayerName + layer[i]].Visible = _visible;
        }
    }
}
