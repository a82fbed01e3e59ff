using UnityEngine;

public class BorrarEsteBoton : MonoBehaviour
{
    GameObject personaje;
    MovimientosPersonaje mov;
    ControladorDePanelesYBtns control;

    GameObject dir;
    GameObject proc;

    int indexTemporal;

   /// <summary>
   /// Removes one move from this block, and the block itself once its last move is gone, shifting
   /// the main or procedure move array to close the gap.
   /// </summary>
   public void BorrarEsteBtn(){
       personaje = GameObject.FindGameObjectWithTag("Player");
       mov = personaje.GetComponent<MovimientosPersonaje>();
        control = GameObject.FindGameObjectWithTag("Controlador").GetComponent<ControladorDePanelesYBtns>();
        dir = GameObject.FindGameObjectWithTag("Dir"); // referencias al panel de direccion y procedimiento
 
        proc = GameObject.FindGameObjectWithTag("Proc"); 

        control.gameObject.GetComponent<SonidoSacarPoner>().SonidoSacar();


        if(control.Main == true){
           // The block's sibling position matches its order in the panel, so summing the
           // cantidadMovs of earlier siblings gives the array offset of its first move.
           int tempSibling = transform.GetSiblingIndex();
           indexTemporal = 0;
           // Example: earlier blocks holding 2 and 3 moves make indexTemporal 5.
           for(int i = 0; i < tempSibling; i++){
                indexTemporal += dir.transform.GetChild(i).gameObject.GetComponent<Indexs>().cantidadMovs;
           }
           Debug.Log(tempSibling);
           Debug.Log(indexTemporal);
           if(dir.transform.GetChild(tempSibling).gameObject.GetComponent<Indexs>().cantidadMovs > 1){ // Verifica que el bloque tenga más de un movimiento
               dir.transform.GetChild(tempSibling).gameObject.GetComponent<Indexs>().cantidadMovs -= 1;
                Debug.Log(indexTemporal);
               // Shifts every move from the block's start one place left. The bound check keeps
               // w+1 inside an array of length tamañoMovs.
               for(int w = indexTemporal; w < mov.index; w++){ // Corrige los movimientos desde el index temporal que marca el primer lugar del bloque a borrar y cuenta hasta el número de movimientos totales

                   Debug.Log(w + "Index temp" + indexTemporal);
                   if(w < mov.tamañoMovs - 1){
                        mov.movs[w] = mov.movs[w+1];
                   }
               }
                // With index 0 nothing has been added, so slot 0 is cleared and the count is not
                // made negative.
                if(mov.index == 0){
                    mov.movs[mov.index] = null;
                   }
                   else{
                        mov.movs[mov.index - 1] = null;
                        mov.index -= 1;
                   }
           }
           else{                         // si el bloque tiene menos de un movimiento va a destruir el bloque entero
                for(int i = indexTemporal; i < mov.index; i++){
                    if(i < mov.tamañoMovs - 1)
                   mov.movs[i] = mov.movs[i+1];
               }
                if(mov.index == 0){
                    mov.movs[mov.index] = null;
                   }
                   else{
                        mov.movs[mov.index - 1] = null;
                        mov.index -= 1;
                   }
                Destroy(gameObject);
           }
           }
        // Same process for the procedure panel, using movsProc and indexProc.
        if(control.Main == false){
           int tempSibling = transform.GetSiblingIndex();
           indexTemporal = 0;
           for(int i = 0; i < tempSibling; i++){
                indexTemporal += proc.transform.GetChild(i).gameObject.GetComponent<Indexs>().cantidadMovs; // suma los valores de los movimientos antes de el 
           }
           Debug.Log(tempSibling);
           if(proc.transform.GetChild(tempSibling).gameObject.GetComponent<Indexs>().cantidadMovs > 1){ // verifica que el bloque tenga más de 1 movimiento
               proc.transform.GetChild(tempSibling).gameObject.GetComponent<Indexs>().cantidadMovs -= 1;
               for(int i = indexTemporal; i < mov.indexProc; i++){
                   Debug.Log(mov.indexProc - 1);
                   if(i < mov.tamañoProc - 1){
                        mov.movsProc[i] = mov.movsProc[i+1]; // resta los movimientos en el procedimiento en un lugar cada movimiento
                   }
               }
                if(mov.indexProc == 0){
                    mov.movsProc[mov.indexProc] = null;
                   }
                   else{
                        mov.movsProc[mov.indexProc - 1] = null;
                        mov.indexProc -= 1; // Acá remueve un lugar del index de la cantidad total de movimientos en el procedimiento ya que remueve uno de los mov en el procedimiento
                   }
           }
           else{
                // The count is decremented before Destroy, which keeps the count on the block
                // consistent until it is gone.
                proc.transform.GetChild(tempSibling).gameObject.GetComponent<Indexs>().cantidadMovs -= 1;
                for(int i = indexTemporal; i < mov.indexProc; i++){
                    Debug.Log(mov.indexProc - 1);
                    if(i < mov.tamañoProc - 1){
                        mov.movsProc[i] = mov.movsProc[i+1]; // resta los movimientos en el procedimiento en un lugar cada movimiento
                    }
                }
                if(mov.indexProc == 0){
                    mov.movsProc[mov.indexProc] = null;
                   }
                   else{
                        mov.movsProc[mov.indexProc - 1] = null;
                        mov.indexProc -= 1; // Acá remueve un lugar del index de la cantidad total de movimientos en el procedimiento ya que remueve uno de los mov en el procedimiento
                   }
                Destroy(gameObject);
           }
           }
            
          
    }   
}
