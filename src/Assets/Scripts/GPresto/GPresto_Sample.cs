using GPresto.Protector;
using GPresto.Protector.Common;
using GPresto.Protector.Variables;
using UnityEngine;

public class GPresto_Sample : MonoBehaviour
{
    void Start()
    {
        string uuid = GPUtils.GPUUID();
        if (uuid.Equals(string.Empty))
            Debug.Log("G-Presto UUID failed");
        else
            Debug.Log("G-Presto UUID = " + uuid);
    }

    void TestVariables()
    {
        GPInt gp1 = 1;
        int a = 1;
        GPFloat gp2 = 0.1f;
        float b = 0.1f;
        GPBool gp3 = false;
        bool c = false;
        GPChar gp4 = 'a';
        char d = 'a';
        GPDecimal gp5 = 123.123m;
        decimal e = 123.123m;
        GPDouble gp6 = 123.123d;
        double f = 123.123d;
        GPByte gp7 = 10;
        byte g = 10;
        GPLong gp8 = 1;
        long h = 1;
        GPQuaternion gp9 = new UnityEngine.Quaternion(1, 1, 1, 1);
        UnityEngine.Quaternion i = new UnityEngine.Quaternion(1, 1, 1, 1);
        GPSByte gp10 = 10;
        sbyte j = 10;
        GPShort gp11 = 10;
        short k = 10;
        GPUInt gp12 = (uint)5;
        uint l = 5;
        GPULong gp13 = 10;
        ulong m = 10;
        GPString gp14 = "korea";
        string n = "korea";
        GPVector2 gp15 = new UnityEngine.Vector2(1, 2);
        UnityEngine.Vector2 o = new UnityEngine.Vector2(1, 2);
        GPVector3 gp16 = new UnityEngine.Vector3(1, 2, 3);
        GPVector3 gp17 = new UnityEngine.Vector3(1, 2, 3);

        gp1 += 5;
        a += 5;

        gp1 >>= 1;
        a >>= 1;


        Debug.Log("GPInt" + gp1);
        Debug.Log("int : " + a);

        gp2 += 0.5f;
        b += 0.5f;
        Debug.Log("GPFloat" + gp2);
        Debug.Log("float : " + b);


        //C
        gp3 = true;
        c = true;
        Debug.Log("GPbool : " + gp3);
        Debug.Log("bool : " + c);


        //D
        gp4 += (char)2;
        d += (char)2;
        Debug.Log("GPchar : " + gp4);
        Debug.Log("char : " + d);


        //E
        gp5 -= 123.0m;
        e -= 123.0m;
        Debug.Log("GPDecimal : " + gp5);
        Debug.Log("Decimal : " + e);


        //F
        gp6 -= 123d;
        f -= 123d;
        Debug.Log("GPdouble : " + gp6);
        Debug.Log("double : " + f);


        //G
        gp7 += 5;
        g += 5;
        Debug.Log("GPbyte : " + gp7);
        Debug.Log("byte : " + g);


        //H
        gp8 += 5;
        h += 5;
        Debug.Log("GPlong : " + gp8);
        Debug.Log("long : " + h);


        //I
        Debug.Log("GPQuaternion:" + gp9);
        Debug.Log("Quaternion:" + i);

        //J
        gp10 += 5;
        j += 5;
        Debug.Log("GPsbyte:" + gp10);
        Debug.Log("sbyte:" + j);


        //K
        gp11 += 5;
        k += 5;
        Debug.Log("GPshort:" + gp11);
        Debug.Log("short:" + k);


        //L
        gp12 += 5;
        l += 5;
        Debug.Log("GPuint:" + gp12);
        Debug.Log("uint:" + l);


        //M
        gp13 += 5;
        m += 5;
        Debug.Log("GPulong:" + gp13);
        Debug.Log("ulong:" + m);


        //N
        gp14 += "1";
        n += "1";
        Debug.Log("GPstring:" + gp14);
        Debug.Log("sgring:" + n);


        //O
        Debug.Log("GPVector2:" + gp15);
        Debug.Log("vector2:" + o);


        //P
        Debug.Log("GPVector3:" + gp16);
        Debug.Log("vector3:" + gp17);
    }
}
