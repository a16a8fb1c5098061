using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ResourceSystem.Resources;
using Tao.OpenGl;
using System.Drawing.Imaging;
namespace ResourceSystem.Loaders
{
	/// <summary>
	/// Reads a model file into lines grouped by tag, then builds one interleaved MeshV2.
	/// </summary>
	public class Obj_LoaderV2
	{
		private List<string> _lines;
		private Dictionary<string, List<string>> _dataTypes;
		private Dictionary<string,List<float>> _dataTypes2;
		private List<float> _vertexData;
		private List<float> _normalData;
		private List<float> _textureData;
		private List<int> _indicesData;
		

		public Obj_LoaderV2 ()
		{
			_lines = new List<string>();
			//_dataTypes is a Dictionnary where 
			//____________________________________________________________________________________
			//|"Vertex" is key for .obj data format when  line type is "v"                    |
			//|"Normals" is key for .obj data format when  line type is "vn"				   |
			//|"TexCoords" is key for .obj data format when  line type is "vt"				   |
			//|"Indices" is key for .obj data format when  line type is "f"					   |
			//
			//__________________________________Example_________________________________________
			//|DataTypes["Vertex"]= list of lines where key is  vertex line type in .obj file.  |
			//|DataTypes["Normals"]= list of lines where key is normal line type in .obj file.  |
			//
			_dataTypes = new Dictionary<string, List<string>>();
			_dataTypes.Add("Vertex",new List<string>());
			_dataTypes.Add("Normals",new List<string>());
			_dataTypes.Add("TexCoords",new List<string>());
			_dataTypes.Add("Indices",new List<string>());

			_dataTypes2 = new Dictionary<string, List<float>>();
			_vertexData = new List<float>();
			_normalData = new List<float>();
			_textureData = new List<float>();
			_indicesData = new List<int>();
		}

		/// <summary>
		/// Converts a line of space-separated numbers to floats, with a dot as the decimal mark.
		/// </summary>
		public List<float> string_ToData(string vertexString){
			//data that contents the x,y,z,w coord of vertices
			List<float> data=new List<float>();

			//param inside Split mean that we cut at a " "
			//we need to prepare an array of string that would contains
			string spliter=" ";
			string[] splitedString=vertexString.Split(new string[] { spliter}, StringSplitOptions.RemoveEmptyEntries);
			for (int i=0;i < splitedString.Length;i++) {
				data.Add(Convert.ToSingle(splitedString[i], CultureInfo.InvariantCulture));
			}
			return data;
		}

        /// <summary>
        /// Calling load twice adds to the same lists, so data from both files is mixed.
        /// </summary>
        public void load(string loadPath)
        {
            //crée un lecteur en mémoire
            TextReader file = new StreamReader(loadPath);

            //tant que l'on est pas à la fin du fichier tout ligne lue est assignée à readedLine
            //la lecture passe à la ligne suivante
            for (string readedLine = file.ReadLine(); readedLine != null; readedLine = file.ReadLine())
            {
                //assigne les lignes lues dans la liste prévue à cet effet.
                _lines.Add(readedLine);
                //permet d'assigner aux dictionnaires de données ce qui correspond.
                // Padding lets a blank or one-character line through with no tag of its own.
                string datatype = readedLine.PadRight(2).Substring(0, 2).Trim();
                switch (datatype)
                {
                    case "v": _dataTypes["Vertex"].Add(readedLine.Remove(0, 2)); break;
                    case "vt": _dataTypes["TexCoords"].Add(readedLine.Remove(0, 3)); break;
                    case "vn": _dataTypes["Normals"].Add(readedLine.Remove(0, 3)); break;
                    case "f": _dataTypes["Indices"].Add(readedLine.Remove(0, 2)); break;
                }
            }
            //ferme le lecteur
            file.Close(); //auto close la klass file


        }

        /// <summary>
        /// Each corner adds 3 position floats, 3 normal floats and 2 texture floats, zeros for a
        /// slot the file leaves empty, and gets the next index.
        /// </summary>
        public MeshV2 objToMesh()
        {
            //pour chaque ligne d'index ("f") du model nous allons assigener un index
            //On obtiendra une liste de donnée par index car un index n'est rien d'autre 
            //qu'un element d'énumaration dans notre cas
            //les Donnée des indices sont de trois sortes, la première pour le vertex
            //la deuxième pour sa texture, la troisième pour ses normals
            List<float> vertexList = new List<float>();
            for (int i2 = 0; i2 < _dataTypes["Indices"].Count; i2++)
            {
                string[] breakoffSpliter = _dataTypes["Indices"][i2].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string data in breakoffSpliter)
                {
                    // Two more slashes give every group three slots, so "1" reads as "1//".
                    string[] splitter = (data + "//").Split(new string[] { "/" }, StringSplitOptions.None);
                    int vi = 0;
                    int ti = 0;
                    int ni = 0;

                    vi = Convert.ToInt32(splitter[0]) - 1;
                    if (splitter[1] != "")
                    {
                        ti = Convert.ToInt32(splitter[1]) - 1;
                    }
                    else
                    {
                        ti = 0;
                        // Zero coordinates stand in for the missing slot; vertexList gets them
                        // after the normal.
                        _textureData.Add(0);
                        _textureData.Add(0);
                    }
                    if (splitter[2] != "")
                    {
                        ni = Convert.ToInt32(splitter[2]) - 1;
                    }

                    vertexList.AddRange(string_ToData(_dataTypes["Vertex"][vi]));
                    vertexList.AddRange(splitter[2] != "" ? string_ToData(_dataTypes["Normals"][ni]) : new List<float> { 0, 0, 0 });
                    if (splitter[1] != "")
                    {
                        vertexList.AddRange(string_ToData(_dataTypes["TexCoords"][ti]));
                    }
                    else
                    {
                        vertexList.AddRange(new float[] { 0, 0 });
                    }
                    // Corners are numbered in the order they are written, three to a triangle.
                    _indicesData.Add(_indicesData.Count);
                }
            }

            MeshV2 mesh = new MeshV2();
            mesh.GeometricData = vertexList.ToArray();
            mesh.Indices = _indicesData.ToArray();
            // One face per "f" line.
            mesh.FaceCount = _dataTypes["Indices"].Count;
            return mesh;
        }
    }
}
