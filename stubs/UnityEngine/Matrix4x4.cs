// Stand-in for UnityEngine's Matrix4x4: sixteen floats in Unity's column-major layout, with the product.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct Matrix4x4
    {
        public float m00;
        public float m10;
        public float m20;
        public float m30;
        public float m01;
        public float m11;
        public float m21;
        public float m31;
        public float m02;
        public float m12;
        public float m22;
        public float m32;
        public float m03;
        public float m13;
        public float m23;
        public float m33;

        /// <summary>
        /// Get-only in this stub, unlike Unity's Matrix4x4, whose row-and-column indexer can also
        /// set an element.
        /// </summary>
        public float this[int row, int column]
        {
            get
            {
                switch (row + column * 4)
                {
                    case 0: return m00;
                    case 1: return m10;
                    case 2: return m20;
                    case 3: return m30;
                    case 4: return m01;
                    case 5: return m11;
                    case 6: return m21;
                    case 7: return m31;
                    case 8: return m02;
                    case 9: return m12;
                    case 10: return m22;
                    case 11: return m32;
                    case 12: return m03;
                    case 13: return m13;
                    case 14: return m23;
                    case 15: return m33;
                    default: throw new IndexOutOfRangeException();
                }
            }
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            var values = new float[16];
            for (int row = 0; row < 4; row++)
            {
                for (int column = 0; column < 4; column++)
                {
                    float sum = 0f;
                    for (int k = 0; k < 4; k++)
                    {
                        sum += a[row, k] * b[k, column];
                    }
                    values[row + column * 4] = sum;
                }
            }
            return new Matrix4x4
            {
                m00 = values[0], m10 = values[1], m20 = values[2], m30 = values[3],
                m01 = values[4], m11 = values[5], m21 = values[6], m31 = values[7],
                m02 = values[8], m12 = values[9], m22 = values[10], m32 = values[11],
                m03 = values[12], m13 = values[13], m23 = values[14], m33 = values[15]
            };
        }
    }
}
