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
	/// Reads a model file into separate position, normal and texture lists as doubles, then
	/// converts them to a float Mesh.
	/// </summary>
	class Obj_Loader
	{
		private List<string> _lines;
		private Dictionary<string, List<string>> _dataTypes;
		private Dictionary<string,List<double>> _dataTypes2;
		private List<double> _vertexData;
		private List<double> _normalData;
		private List<double> _textureData;
		private List<int> _indicesData;
		

		public Obj_Loader ()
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

			_dataTypes2 = new Dictionary<string, List<double>>();
			_vertexData = new List<double>();
			_normalData = new List<double>();
			_textureData = new List<double>();
			_indicesData = new List<int>();
		}

		/// <summary>
		/// Parses doubles as the file writes them, with a dot as the decimal mark, whatever the
		/// current culture.
		/// </summary>
		public List<double> string_ToData(string vertexString){
			//data that contents the x,y,z,w coord of vertices
			List<double> data=new List<double>();

			//param inside Split mean that we cut at a " "
			//we need to prepare an array of string that would contains
			string spliter=" ";
			string[] splitedString=vertexString.Split(new string[] { spliter}, StringSplitOptions.RemoveEmptyEntries);
			for (int i=0;i < splitedString.Length;i++) {
				data.Add(Convert.ToDouble(splitedString[i], CultureInfo.InvariantCulture));
			}
			return data;
		}

		public void load(string loadPath){
			//crée un lecteur en mémoire
			TextReader file =new StreamReader(loadPath);

			//tant que l'on est pas à la fin du fichier tout ligne lue est assignée à readedLine
			//la lecture passe à la ligne suivante
			for (string readedLine=file.ReadLine(); readedLine!=null; readedLine=file.ReadLine()) {
				//assigne les lignes lues dans la liste prévue à cet effet.
				_lines.Add(readedLine);
				//permet d'assigner aux dictionnaires de données ce qui correspond.
				// Padding lets a blank or one-character line through with no tag of its own.
				string datatype= readedLine.PadRight(2).Substring(0,2).Trim();
				switch(datatype){
					case "v":_dataTypes["Vertex"].Add(readedLine.Remove(0,2));break;
					case "vt":_dataTypes["TexCoords"].Add(readedLine.Remove(0,3));break;
					case "vn":_dataTypes["Normals"].Add(readedLine.Remove(0,3));break;
					case "f":_dataTypes["Indices"].Add(readedLine.Remove(0,2));break;
				}
			}
			//ferme le lecteur
			file.Close();//auto close la klass file
		}

		public Mesh objToMesh(){
			//pour chaque ligne d'index ("f") du model nous allons assigener un index
			//On obtiendra une liste de donnée par index car un index n'est rien d'autre 
			//qu'un element d'énumaration dans notre cas
			//les Donnée des indices sont de trois sortes, la première pour le vertex
			//la deuxième pour sa texture, la troisième pour ses normals


			for (int i=0;i<_dataTypes["Indices"].Count;i++) {

				string[] breakoffSpliter=_dataTypes["Indices"][i].Split(new string[]{" "},StringSplitOptions.RemoveEmptyEntries);

				foreach(string data in breakoffSpliter){
					// Two more slashes give every group three slots, so "1" reads as "1//".
					string[] splitter=(data+"//").Split(new string[]{"/"},StringSplitOptions.None);
					int vi=0;
					int ti=0;
					int ni=0;

					// Model indices start at 1; subtracting 1 makes them list positions.
					vi=Convert.ToInt32(splitter[0])-1;
					if(splitter[1]!=""){
						ti=Convert.ToInt32(splitter[1])-1;
					}else{
						ti=0;
						// Missing texture slots get (0,0) so every corner keeps two texture
						// floats.
						_textureData.Add(0);
						_textureData.Add(0);
					}
					if(splitter[2]!=""){
						ni=Convert.ToInt32(splitter[2])-1;
					}

					_vertexData.AddRange(string_ToData(_dataTypes["Vertex"][vi]));
					// Normals come from the third slot, zeros when it is empty, so each corner adds
					// as many normal floats as position floats.
					_normalData.AddRange(splitter[2]!="" ? string_ToData(_dataTypes["Normals"][ni]) : new List<double>{0,0,0});

					if(splitter[1]!=""){
						_textureData.AddRange(string_ToData(_dataTypes["TexCoords"][ti]));
					}
				}
				_indicesData.Add(i);
			}
			
			List<float> vertexData=new List<float>();
			List<float> normalData=new List<float>();
			List<float> textureData=new List<float>();
			// Indexes normals by the position count, so the normal list must be at least as long.
			for (int i = 0; i < _vertexData.Count ; i++) {
				vertexData.Add((float)_vertexData[i]);
				normalData.Add((float)_normalData[i]);
			}
			//=vertexindex/texture/nomarl
			//construire le tableau d'indice
			// :(indices.Count/3+1)*(8) on a 8 donnée par index car il est composé de 9 donnée que l'on devra raffiner
			//puis on indiquera le nombre de triangle grace à la longueur de l'index / par 3 pour en sortir le nombre d'index
			for (int i = 0; i < _vertexData.Count/3*2; i++) {
				textureData.Add((float)_textureData[i]);
			}
			Mesh mesh=new Mesh();
			mesh.VertexData=vertexData.ToArray();
			mesh.NormalData=normalData.ToArray();
			mesh.TextureData=textureData.ToArray();
			mesh.Indices=_indicesData.ToArray();
			// Assumes 9 position floats per face, i.e. triangles with 3 numbers per vertex; 18
			// floats give 2 faces.
			mesh.FaceCount=_vertexData.Count/9;
			return mesh;
		}
	}
}
