using UnityEngine;

/// <summary>
/// Mundo1's ordering and stars over the block of ten slots that Start fills from GetWorldCount(), so
/// the level in slot i shows the stars of line i of the file.
/// </summary>
public partial class Mundo {
	
	public void SetStars(){
		for(int i=GetWorldCount();i<GetWorldCount()+10;i++){
			string s =estrellas[i];
			int index= s.IndexOf(":");
			int num= int.Parse(s.Substring(index+1));
			levels[i].estrellas=num;
			for(int j=0;j<num;j++){
				Vector3 newPos= new Vector3(-0.05f+levels[i].transform.position.x+0.05f*j,levels[i].transform.position.y-0.05f,2);
				Instantiate(star,newPos,levels[i].transform.rotation);
			}
		}
	}
	
	public void OrdenarLevels(){
		Level old = null;
		
		for(int i=GetWorldCount();i<GetWorldCount()+10;i++){
			for(int j=GetWorldCount();j<GetWorldCount()+10;j++){
				if(levels[i].number_level<levels[j].number_level){
					old=levels[i];
					levels[i]=levels[j];
					levels[j]=old;
				}
			}
		}
	}
}
