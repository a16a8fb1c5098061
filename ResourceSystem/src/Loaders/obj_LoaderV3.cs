/*
 * Reads a model text file in the OBJ layout and expands its faces into per-corner data. convert
 * sorts lines by their tag ("v", "vt", "vn", "f") and flattens every face line into 0-based index
 * triples through string_ToIntData. It then looks up each triple's position, texture and normal
 * lines and parses them with string_ToVector and string_ToFloatData. The per-corner position and
 * normal vectors go on to optimiseData2, which runs compare over every ordered pair of corners.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ResourceSystem.Resources;
using Maths.Vectors;
namespace ResourceSystem.Loaders
{
    /// <summary>
    /// Parses model text into float and int lists; numbers are read with a dot as the decimal
    /// mark, whatever the current culture.
    /// </summary>
    public class obj_LoaderV3
    {
        public void loadData_FromFile(string objFile)
        {

        }

        /// <summary>
        /// Empty tokens from doubled spaces are skipped.
        /// </summary>
        public List<float> string_ToFloatData(string dataSource)
        {
            List<float> data = new List<float>();
            string splitter = " ";
            // Every token is parsed, so a "v" line that carries a fourth w value yields four
            // floats and a "vt" line with three numbers yields three; a token that is not a number
            // throws FormatException.
            string[] splittedString = dataSource.Split(new string[] { splitter }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < splittedString.Length; i++)
            {
                data.Add(Convert.ToSingle(splittedString[i], CultureInfo.InvariantCulture));
            }
            return data;
        }
        /// <summary>
        /// Keeps only the first three numbers of the line, so a fourth value is dropped; a line
        /// with fewer than three tokens throws IndexOutOfRangeException.
        /// </summary>
        public Vector string_ToVector(string dataSource)
        {
            string splitter = " ";
            string[] splittedString = dataSource.Split(new string[] { splitter }, StringSplitOptions.RemoveEmptyEntries);
            float a = Convert.ToSingle(splittedString[0], CultureInfo.InvariantCulture);
            float b = Convert.ToSingle(splittedString[1], CultureInfo.InvariantCulture);
            float c = Convert.ToSingle(splittedString[2], CultureInfo.InvariantCulture);
            Vector data = new Vector(a, b, c);
            return data;
        }


        /// <summary>
        /// Splits each "v/t/n" group and shifts indices from 1-based to 0-based; an empty or
        /// missing slot, as in "1//3" or "1", gives -1, so every group gives three numbers.
        /// </summary>
        public List<int> string_ToIntData(string dataSource)
        {
            string splitter = " ";
            dataSource = dataSource.Replace('.', ',');
            string[] tmpSplittedString = dataSource.Split(new string[] { splitter }, StringSplitOptions.RemoveEmptyEntries);
            splitter = "/";
            List<int> data = new List<int>();

            for (int i = 0; i < tmpSplittedString.Length; i++)
            {
                // StringSplitOptions.None keeps empty slots in place, so "4//6" splits into "4",
                // "", "6" and the normal stays in the third position.
                string[] splittedString = tmpSplittedString[i].Split(new string[] { splitter }, StringSplitOptions.None);
                // Always emits exactly three ints per group: "1/2/3 4//6 7" gives 0,1,2 then
                // 3,-1,5 then 6,-1,-1.
                for (int j = 0; j < 3; j++)
                {
                    if (j < splittedString.Length && splittedString[j] != "")
                    {
                        data.Add(Convert.ToInt32(splittedString[j]) - 1);
                    }
                    else
                    {
                        data.Add(-1);
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Each call starts from empty buckets, so nothing carries over from an earlier file.
        /// </summary>
        public void convert(string objFile)
        {
            TextReader file = new StreamReader(objFile); //fichier
            List<string> converted = new List<string>(); //liste des lignes courante du fichier
            // These four keys must match the names that the switch and the lookups below use.
            Dictionary<string, List<string>> dataList = new Dictionary<string, List<string>>(); //dictionnaire des lignes courantes classés par triangles(faces(f))
            dataList.Add("Vertex", new List<string>());
            dataList.Add("Normals", new List<string>());
            dataList.Add("TexCoords", new List<string>());
            dataList.Add("Indices", new List<string>());
            string readedLine;
            string pTypedata;

            // ReadLine returns null only at end of file; blank lines and lines with other tags
            // match no case and are dropped.
            for (readedLine = file.ReadLine(); readedLine != null; readedLine = file.ReadLine())
            {
                // Padding lets a blank or one-character line through with no tag of its own.
                pTypedata = readedLine.PadRight(2).Substring(0, 2);
                pTypedata = pTypedata.Trim();
                switch (pTypedata)
                {
                    // Cutting "v " (2 characters) or "vt " and "vn " (3 characters) leaves each
                    // stored string starting at its first number.
                    case "v": dataList["Vertex"].Add(readedLine.Remove(0, 2)); break;
                    case "vt": dataList["TexCoords"].Add(readedLine.Remove(0, 3)); break;
                    case "vn": dataList["Normals"].Add(readedLine.Remove(0, 3)); break;
                    case "f": dataList["Indices"].Add(readedLine.Remove(0, 2)); break;
                }
            }
            file.Close(); //auto close la klass file

            //data
            List<int> indices = new List<int>(); //data
            List<float> vertexData = new List<float>(); //buffer en data mémoire //données mesh
            List<float> normalData = new List<float>();
            List<float> texCoords = new List<float>();
            List<float> tmpNormal2 = new List<float>();

            //[[172,173,174][172,174,175]
            for (int i = 0; i < dataList["Indices"].Count; i++)
            {
                // Concatenates all face lines, so indices holds three entries per corner in file
                // order; a triangle adds 9 entries and a quad adds 12.
                indices.AddRange(string_ToIntData(dataList["Indices"][i]));
            }

            //Optimisation des doublons
            List<Vector> optimizedVertexData = new List<Vector>();
            List<Vector> optimizedNormalData = new List<Vector>();
            // Reads indices in threes as vertex, texture, normal; an empty slot (-1) gives zeros.
            for (int i = 0; i < indices.Count; i += 3)
            {
                // a, b and c are 0-based positions into the Vertex, TexCoords and Normals buckets,
                // which keep lines in file order, so OBJ index 1 maps to the first "v" line.
                int a = indices[i + 0];
                int b = indices[i + 1];
                int c = indices[i + 2];
                optimizedVertexData.Add(string_ToVector(dataList["Vertex"][a]));
                // A missing normal becomes a Vector made by its parameterless constructor, which
                // keeps both lists the same length as the corner count.
                optimizedNormalData.Add(c >= 0 ? string_ToVector(dataList["Normals"][c]) : new Vector());
                vertexData.AddRange(string_ToFloatData(dataList["Vertex"][a]));
                normalData.AddRange(c >= 0 ? string_ToFloatData(dataList["Normals"][c]) : new List<float> { 0, 0, 0 });
                texCoords.AddRange(b >= 0 ? string_ToFloatData(dataList["TexCoords"][b]) : new List<float> { 0, 0 });
            }
            // Only the position and normal vectors are passed on; texture coordinates take no part
            // in the comparison.
            optimiseData2(optimizedVertexData, optimizedNormalData);
        }

        public void optimiseData2(List<Vector> vertexData, List<Vector> normalData)
        {
            List<Vector> optimizedVertexData = new List<Vector>();
            List<Vector> optimizedNormalData = new List<Vector>();
            List<int> indexlist = new List<int>();
            // Every corner is compared with every corner, itself included, so n corners make n*n
            // calls.
            for (int i = 0; i < vertexData.Count; i++)
            {
                for (int j = 0; j < vertexData.Count; j++)
                {
                    compare(vertexData[i], normalData[i], vertexData[j], normalData[j]);
                }
            }
        }

        /// <summary>
        /// Returns true only when both positions and both normals are equal under Vector's ==
        /// operator.
        /// </summary>
        public bool compare(Vector vertexData, Vector normalData, Vector vertexData2, Vector normalData2)
        {
            if (vertexData == vertexData2 && normalData == normalData2)
            {
                return true;
            }
            return false;
        }

        public void optimiseData(List<float> vertexData, List<float> normalData, List<float> textureData)
        {
            List<float> normal, tex, vertex;
            normal = new List<float>();
            tex = new List<float>();
            vertex = new List<float>();
            for (int i = 0; i < vertexData.Count / 3; i++)
            {

            }
        }

    }
}
