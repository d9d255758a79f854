/*
 * On enable it checks the ES2 save file for slot Num 1, 2 or 3. It deactivates itself when the
 * file's presence does not match ExistOn: with ExistOn set it stays only if the file exists,
 * otherwise only if it is missing. Any other Num leaves it active.
 */
using UnityEngine;

public class FileExistCheck : MonoBehaviour {
	public int Num;
	public bool ExistOn;

	void OnEnable () {
		if(Num.Equals(1)){
			if(ES2.Exists("myFile.txt")){
				if(ExistOn){
					
				}
				else{
					gameObject.SetActive(false);
				}
			}
			else{
				if(ExistOn){
					gameObject.SetActive(false);
				}
				else{

				}
			}
		}
		else if(Num.Equals(2)){
			if(ES2.Exists("myFile2.txt")){
				if(ExistOn){

				}
				else{
					gameObject.SetActive(false);
				}
			}
			else{
				if(ExistOn){
					gameObject.SetActive(false);
				}
				else{

				}
			}
		}
		else if(Num.Equals(3)){
			if(ES2.Exists("myFile3.txt")){
				if(ExistOn){

				}
				else{
					gameObject.SetActive(false);
				}
			}
			else{
				if(ExistOn){
					gameObject.SetActive(false);
				}
				else{

				}
			}
		}
	}
}
