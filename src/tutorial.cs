/*
 * Runs a step-by-step in-game tutorial. A static step counter picks which hint runs each frame,
 * and a timer that counts only while no other panel is open decides when it fires. Update calls
 * the current step's method. That method sets the English and Spanish text and animates a pointing
 * finger or a pulsing ring over a control. OnGUI draws the text panel in 1280x720 reference
 * coordinates, pauses enemies while it is shown, and advances the counter when Ok is pressed.
 * Start must run first: it deactivates the object unless ns is set, picks the first step from the
 * scene, and holds the timer at zero for one second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class tutorial:MonoBehaviour {
	/// <summary>
	/// Anchor for the finger hint in step 0 when tilt is nonzero; the finger is placed at an offset
	/// from this texture's pixel inset.
	/// </summary>
	public GUITexture joystick;
	/// <summary>
	/// Highlight ring placed over the control being explained. Its scale grows from 0 and snaps
	/// back to 0 to make a repeating pulse.
	/// </summary>
	public GUITexture aro;
	/// <summary>
	/// Ring images chosen per step; the steps use indices 0, 1, 2, 3, 5 and 6.
	/// </summary>
	public Texture[] texturas;
	public Texture background;
	/// <summary>
	/// Must be true before Start runs or the tutorial object deactivates itself at once. Both ways
	/// of closing the tutorial clear it.
	/// </summary>
	[System.NonSerialized] public static bool ns = false;
	public scriptPlayer ScriptP;
	/// <summary>
	/// Tilt angle in degrees for the device image drawn in step 0. It swings between about -10 and
	/// 10.
	/// </summary>
	private float angle;
	public Texture movil;
	private int language;
	/// <summary>
	/// Current tutorial step. Steps 0 to 7 run in level1 and steps 8 to 15 in other scenes.
	/// Reaching 16 closes the tutorial.
	/// </summary>
	private int mensaje;
	/// <summary>
	/// Index 0 and index 1 are both used, so the array needs at least two entries.
	/// </summary>
	public GUITexture[] finger;
	/// <summary>
	/// Current finger position in screen pixels, shared by every step's animation. Each step sets
	/// its own starting values on its first frame.
	/// </summary>
	private float x = 800;
	private float y;
	private string yes;
	private float timer;
	/// <summary>
	/// Phase flag reused by several steps: swing direction in cero, bob phase in ocho, and a
	/// one-shot guard for the radar coroutine in Once.
	/// </summary>
	private int baja;
	/// <summary>
	/// Cleared by the Ok button, so the next step's first frame sets its start position again.
	/// </summary>
	private bool once = false;
	/// <summary>
	/// Flipped on every Ok press. OnGUI shows the sun warning only while it is false.
	/// </summary>
	private bool once2 = false;
	private bool simulator;
	/// <summary>
	/// Reference resolution that every hard-coded position is written for. A value v becomes v *
	/// Screen.width / width; for example, 400 becomes 600 on a 1920-wide screen.
	/// </summary>
	private float width = 1280;
	private float height = 720;
	private string mensajeEs;
	private string mensajeEn;
	[System.NonSerialized] public static bool muestraAyuda = false;
	private bool salir;
	/// <summary>
	/// True when every PlayerPrefs progress flag checked in Start is set. Update then runs no steps
	/// and only hides the hints.
	/// </summary>
	private bool fin;
	/// <summary>
	/// False for the first second after Start; OnGUI keeps the timer at zero until then.
	/// </summary>
	private bool cuenta;
	/// <summary>
	/// Runs as a coroutine so it can wait one second before setting cuenta and letting the timer
	/// run.
	/// </summary>
	public IEnumerator Start () {
		timer = 0;
		muestraAyuda = false;
		if(!ns) gameObject.SetActive(false);
		// Each listed flag must equal 1, dificultad must be above 0, and towns must equal 3. If
		// any one fails, fin stays false.
		if(PlayerPrefs.GetInt("insideNeptune")==1 && PlayerPrefs.GetInt("insideEuropa")==1 && PlayerPrefs.GetInt("insideTitan")==1 && PlayerPrefs.GetInt("insideEnceladus")==1 && PlayerPrefs.GetInt("insideGliese")==1 && PlayerPrefs.GetInt("dificultad")>0 && PlayerPrefs.GetInt("insideKepler22b")==1 && PlayerPrefs.GetInt("towns")==3) fin= true;
		else fin = false;
		simulator = mainMenu.simulator;
		// level1 starts at the first step. Any other scene starts at step 8 (landing).
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name=="level1"){
			x = 800;
			mensaje = 0;
		
		}
		else{
			y = 126;
			mensaje = 8;
		
		}
		language = mainMenu.language;
		if(language == 0) yes = "Yes"; //Si
	else yes = "Si";
	// Default finger position, scaled from the reference layout to the current screen.
	x = 400 * Screen.width/width;
	y = 24 * Screen.height/height;
	finger[0].pixelInset = new Rect (x,y,0,0);
	if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name!="level1")mensaje = 8;
	cuenta = false;
	yield return new WaitForSeconds (1);
	cuenta = true;
}
public void Update () {
	// The timer is reset on each Ok press, so each threshold below is a delay in seconds after the
	// previous step was dismissed.
	if(!scriptPlayer.pause && !salir && !fin){
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name=="level1"){
			// In level1 only steps 0 to 7 are dispatched. Steps 8 and later are dispatched only in
			// other scenes.
			if(mensaje == 0 && timer > 2) cero ();
			else if(mensaje == 1 && timer>5) uno();
			else if(mensaje == 2 && timer>2) dos();
			else if(mensaje == 3 && timer>2) tres();
			else if(mensaje == 4 && timer>5) cuatro();
			else if(mensaje == 5 && timer>2) cinco();
			else if(mensaje == 6 && timer>5) seis();
			else if(mensaje == 7 && timer>10) siete();
		
		}
		else if(mensaje == 8 && timer>2) ocho();
		else if(mensaje == 9 && timer>5) nueve();
		else if(mensaje == 10 && timer>5) diez();
		else if(mensaje == 11 && timer>2){
			// The radar step runs only when simulator is false. Otherwise it is skipped straight
			// to step 12.
			if(!simulator) Once();
			else mensaje = 12;
		
		}
		else if(mensaje == 12 && timer > 2) doce ();
		else if(mensaje == 13 && timer>2){
			// The information step runs only when simulator is true. Otherwise it is skipped to
			// step 14.
			if(simulator) trece ();
			else mensaje = 14;
		
		}
		
		
		else if(mensaje == 14 && timer >2) catorce();
		else if(mensaje == 15 && timer>2) quince();
	}
	else{
		// When paused, quitting or finished, all hint graphics are hidden and the ring is
		// collapsed to zero scale.
		finger[0].enabled = false;
		finger[1].enabled = false;
		var scaleForX = aro.transform.localScale;
		scaleForX.x = 0;
		aro.transform.localScale = scaleForX;
		var scaleForY = aro.transform.localScale;
		scaleForY.y = 0;
		aro.transform.localScale = scaleForY;
		aro.enabled = false;
	
	}


}
/// <summary>
/// Step 0: ship movement. The message and the hint depend on scriptPlayer.tilt.
/// </summary>
public void cero(){
muestraAyuda = true;
if(scriptPlayer.tilt==0){
mensajeEn = "SPACESHIP MOVEMENT \n\n Turn the device to the left, right, up and down to move the ship to the desired direction.";
mensajeEs = "MOVIMIENTO DE LA NAVE \n\n Gira el dispositivo a la izquierda, derecha, arriba y abajo para mover la nave en la dirección deseada.";
// Swings angle at 15 degrees per second. baja 0 rotates up to 10 and baja 1 rotates down to -10,
// so one full swing takes about 2.7 seconds. OnGUI rotates the device image by this angle.
if(angle<10 && baja == 0)angle += 15 * Time.deltaTime;
else baja = 1;
if(angle>-10 && baja != 0)angle -= 15 * Time.deltaTime;
else baja = 0;
}
else{
	mensajeEn = "SPACESHIP MOVEMENT \n\n Use the joystick to move the ship to the desired direction.";
	mensajeEs = "MOVIMIENTO DE LA NAVE \n\n Usa el Joystick para mover la nave en la dirección deseada.";
	finger[0].enabled = true;
	// Places the finger 352 reference pixels right of the joystick and 110 below it.
	finger[0].pixelInset = new Rect (joystick.pixelInset.x+352*Screen.width/width,joystick.pixelInset.y-110 * Screen.height/height,0,0);

}
}
/// <summary>
/// Step 1: accelerate. The ring is shown over the blue-button area.
/// </summary>
public void uno(){
muestraAyuda = true;
mensajeEn = "SPEED UP \n\n To speed up press the blue button.";
mensajeEs = "ACELERAR \n\n Para acelerar presiona el botón azul.";
aro.texture = texturas[0];
aro.enabled = true;
// The step starts once timer passes 5. The ring is yellow until 5.2 and white until 5.4, then
// timer drops back to 5, so the colour flashes every 0.4 seconds.
if(timer<5.2f) aro.color = Color.yellow;
else if(timer<5.4f) aro.color = Color.white;
else timer = 5;
// The ring sits at the lower left when tilt is 0 and on the right edge, vertically centred,
// otherwise.
if(scriptPlayer.tilt==0) aro.pixelInset = new Rect(20,80 * Screen.height/height,110 * Screen.width/width,110*Screen.width/width);
else aro.pixelInset = new Rect(Screen.width-130 * Screen.width/width,Screen.height/2-55 * Screen.height/height,110 * Screen.width/width,110*Screen.width/width);

// Scale grows by 0.02 per second, so it reaches 0.02 after about one second and then snaps to 0 to
// start the next pulse.
if(aro.transform.localScale.x<.02f){
	var scaleForX = aro.transform.localScale;
	scaleForX.x += .02f * Time.deltaTime;
	aro.transform.localScale = scaleForX;
	var scaleForY = aro.transform.localScale;
	scaleForY.y += .02f * Time.deltaTime;
	aro.transform.localScale = scaleForY;

}
else{
	var scaleForX = aro.transform.localScale;
	scaleForX.x = 0;
	aro.transform.localScale = scaleForX;
	var scaleForY = aro.transform.localScale;
	scaleForY.y = 0;
	aro.transform.localScale = scaleForY;


}
}
/// <summary>
/// Step 2: continuous acceleration. The finger slides diagonally to show a press and swipe.
/// </summary>
public void dos(){
muestraAyuda = true;
mensajeEn = "SPEED UP \n\n For continuous acceleration, press the blue button and slide your finger slightly before lifting it.";
mensajeEs = "ACELERAR \n\n Para aceleración contínua, presiona el botón azul y desliza el dedo suavemente antes de levantarlo.";
if(scriptPlayer.tilt==0){
	if(!once){
		once = true;
		// Starting point, set only on this step's first frame.
		x = 367 * Screen.width/width;
		y = -35 * Screen.height/height;
	
	}
	finger[0].enabled = true;
	// Moves at 50 reference pixels per second until x passes 450, then jumps back to the start.
	// From 367 that takes about 1.7 seconds.
	if(x<450 * Screen.width/width){
		x += 50 * Time.deltaTime * Screen.width/width;	
		// y advances with the width scale factor, not the height factor.
		y+=50 * Time.deltaTime * Screen.width/width;
	
	}
	else{
		x = 367 * Screen.width/width;
		y = -35 * Screen.height/height;
	
	}
	finger[0].pixelInset = new Rect (x,y,0,0);


}
else{
	if(!once){
		once = true;
		x = 920 * Screen.width/width;
		y = 200 * Screen.height/height;
	}
	finger[1].enabled = true;
	// Mirror of the other branch: finger[1] moves left from 920 to 837.
	if(x>837 * Screen.width/width){
		x -= 50 * Time.deltaTime * Screen.width/width;	
		y+=50 * Time.deltaTime * Screen.width/width;
	
	}
	else{
		x = 920 * Screen.width/width;
		y = 200 * Screen.height/height;
	
	}
	finger[1].pixelInset = new Rect (x,y,0,0);


}

}
/// <summary>
/// Step 3: braking. The finger shows a tap on an empty part of the screen.
/// </summary>
public void tres(){
if(!once){
	once = true;
	x = 800 * Screen.width/width;
	y = -35 *Screen.height/height;

}
muestraAyuda = true;
mensajeEn = "BRAKE \n\n To brake, touch the screen anywhere without icons.";
mensajeEs = "FRENAR \n\n Para frenar, toca la pantalla en cualquier parte que no tenga iconos.";
finger[0].enabled = true;
// The finger rests low until timer 4 and raised until 6. Then timer is set to 2.01, just above
// this step's 2-second threshold, so the loop keeps running.
if(timer<4){
x = 1100 * Screen.width/width;
y = -35 * Screen.height/height;

}
else if(timer<6){
x = 1100 * Screen.width/width;
y = 152 * Screen.height/height;

}
else if(timer>6) timer = 2.01f;
 
finger[0].pixelInset = new Rect (x,y,0,0);

}
/// <summary>
/// Step 4: shooting. Same pulse as step 1, with the ring at the lower right.
/// </summary>
public void cuatro(){
muestraAyuda = true;
mensajeEn = "SHOOTING \n\n To shoot, press the red button.";
mensajeEs = "DISPARAR \n\n Para disparar, presiona el botón rojo.";
aro.texture = texturas[1];
aro.enabled = true;
if(timer<5.2f) aro.color = Color.yellow;
else if(timer<5.4f) aro.color = Color.white;
else timer = 5;
aro.pixelInset = new Rect(Screen.width-130 * Screen.width/width,80 * Screen.height/height,110 * Screen.width/width,110*Screen.width/width);

if(aro.transform.localScale.x<.02f){
	var scaleForX = aro.transform.localScale;
	scaleForX.x += .02f * Time.deltaTime;
	aro.transform.localScale = scaleForX;
	var scaleForY = aro.transform.localScale;
	scaleForY.y += .02f * Time.deltaTime;
	aro.transform.localScale = scaleForY;

}
else{
	var scaleForX = aro.transform.localScale;
	scaleForX.x = 0;
	aro.transform.localScale = scaleForX;
	var scaleForY = aro.transform.localScale;
	scaleForY.y = 0;
	aro.transform.localScale = scaleForY;


}
}
/// <summary>
/// Step 5: continuous shooting. finger[1] slides left from 922 to 852 at 50 reference pixels per
/// second, then restarts.
/// </summary>
public void cinco(){
if(!once){
	once = true;
	x = 922 * Screen.width/width;
	y = -35 * Screen.height/height;

}
muestraAyuda = true;
mensajeEn = "SHOOTING \n\n For continuous shooting, press the red button and slide your finger slightly before lifting it.";
mensajeEs = "DISPARAR \n\n Para disparo contínuo, presiona el botón rojo y desliza el dedo suavemente antes de levantarlo.";
finger[1].enabled = true;
if(x>852 * Screen.width/width){
	x -= 50 * Time.deltaTime * Screen.width/width;	
	y+=50 * Time.deltaTime * Screen.width/width;

}
else{
	x = 922 * Screen.width/width;
	y = -35 * Screen.height/height;

}
finger[1].pixelInset = new Rect (x,y,0,0);
}
/// <summary>
/// Step 6: map. finger[1] rises once to its stop point and stays there.
/// </summary>
public void seis(){
if(!once){
	once = true;
	x = -186 * Screen.width/width;
	y = 250 * Screen.height/height;

}
muestraAyuda = true;
mensajeEn = "MAP \n\n To find out where the planets are, press 'Map'. Colorless planets icons will unlock as you progress through the game. \n To activate the autopilot, touch an unlocked planet.";
mensajeEs = "MAPA \n\n Para saber donde se encuentran los planetas presiona 'Mapa'. Los planetas sin color se iran desbloqueando a medida que avances en el juego.\n Para activar el piloto automático toca un planeta desbloqueado.";
finger[1].enabled = true;
// The step is unscaled, so on non-reference screens the finger travels at a different speed in
// reference pixels.
if(y<330 * Screen.height/height) y+=150 * Time.deltaTime;
x = -186 * Screen.width/width;
finger[1].pixelInset = new Rect(x,y,0,0);
}
/// <summary>
/// Step 7: hyperspeed. Pressing Ok on step 6 sets scriptPlayer.mostrarMenu. While it stays true,
/// timer is held at 0, so this step waits until it clears and then another 10 seconds.
/// </summary>
public void siete(){
if(scriptPlayer.mostrarMenu) timer = 0;
else{
	muestraAyuda = true;
	mensajeEn = "HYPERSPEED \n\n To activate the hyperspeed and go faster, you must press the blue button twice.To stop the hyperspeed, press the blue button twice again.";
	mensajeEs = "HIPERVELOCIDAD \n\n Para viajar a hipervelocidad y llegar más rápido debes presionar dos veces el botón azul. Para detener la hipervelocidad vuelve a presionar dos veces el botón azul.";
	aro.texture = texturas[0];
	aro.enabled = true;
	// Ring over the blue button, placed the same way as in step 1, but with no colour flash.
	if(scriptPlayer.tilt==0) aro.pixelInset = new Rect(20,80 * Screen.height/height,110 * Screen.width/width,110*Screen.width/width);
	else aro.pixelInset = new Rect(Screen.width-130 * Screen.width/width,Screen.height/2-55* Screen.height/height,110 * Screen.width/width,110*Screen.width/width);

	if(aro.transform.localScale.x<.02f){
		var scaleForX = aro.transform.localScale;
		scaleForX.x += .02f * Time.deltaTime;
		aro.transform.localScale = scaleForX;
		var scaleForY = aro.transform.localScale;
		scaleForY.y += .02f * Time.deltaTime;
		aro.transform.localScale = scaleForY;

	}
	else{
		var scaleForX = aro.transform.localScale;
		scaleForX.x = 0;
		aro.transform.localScale = scaleForX;
		var scaleForY = aro.transform.localScale;
		scaleForY.y = 0;
		aro.transform.localScale = scaleForY;


	}
}
}
/// <summary>
/// Step 8: landing. The finger taps twice to show the double touch.
/// </summary>
public void ocho(){
if(!once){
	once = true;
	baja = 0;
	x = 1100 * Screen.width/width;
	y = 126* Screen.height/height;

}
muestraAyuda = true;
mensajeEn = "LANDING \n\n To land (planets only), touch the screen twice anywhere without icons. \n To exit the landing mode, touch the screen twice again.";
mensajeEs = "ATERRIZAR \n\n Para aterrizar (sólo en los planetas), toca dos veces la pantalla en cualquier parte que no tenga iconos. \n Para salir del modo de aterrizaje, vuelve a tocar dos veces la pantalla.";
finger[0].enabled = true;
// After timer 5 the finger bobs up to 150 and back to 126 twice (baja 0 to 3), moving 150 px/s at
// 720p. Then timer is set to 2, which pauses the finger for about 3 seconds before it repeats.
if(timer>5){
if(baja == 0){
if(y>=150 * Screen.height/height) baja = 1;
else y += 150 * Time.deltaTime*Screen.height/height;

}
if(baja == 1){
if(y<=126 * Screen.height/height) baja = 2;
else y -= 150 * Time.deltaTime*Screen.height/height;

}
if(baja == 2){
if(y>=150 * Screen.height/height) baja = 3;
else y += 150 * Time.deltaTime*Screen.height/height;

}
if(baja == 3){
if(y<=126 * Screen.height/height){
	baja = 0;
	timer = 2;

}
else y -= 150 * Time.deltaTime*Screen.height/height;

}
}

finger[0].pixelInset = new Rect(x,y,0,0);

}
/// <summary>
/// Step 9: jump. Same ring pulse over the blue button as step 1.
/// </summary>
public void nueve(){
muestraAyuda = true;
mensajeEn = "JUMP \n\n Once you've landed, press the blue button twice to jump.";
mensajeEs = "SALTAR \n\n Una vez que hayas aterrizado, para saltar pulsa dos veces el botón azul.";
aro.texture = texturas[0];
aro.enabled = true;
if(timer<5.2f) aro.color = Color.yellow;
else if(timer<5.4f) aro.color = Color.white;
else timer = 5;
if(scriptPlayer.tilt==0) aro.pixelInset = new Rect(20,80 * Screen.height/height,110 * Screen.width/width,110*Screen.width/width);
else aro.pixelInset = new Rect(Screen.width-130 * Screen.width/width,Screen.height/2-55 * Screen.height/height,110 * Screen.width/width,110*Screen.width/width);

if(aro.transform.localScale.x<.02f){
	var scaleForX = aro.transform.localScale;
	scaleForX.x += .02f * Time.deltaTime;
	aro.transform.localScale = scaleForX;
	var scaleForY = aro.transform.localScale;
	scaleForY.y += .02f * Time.deltaTime;
	aro.transform.localScale = scaleForY;

}
else{
	var scaleForX = aro.transform.localScale;
	scaleForX.x = 0;
	aro.transform.localScale = scaleForX;
	var scaleForY = aro.transform.localScale;
	scaleForY.y = 0;
	aro.transform.localScale = scaleForY;


}
}
/// <summary>
/// Step 10: menu. The ring pulses over the control 330 reference pixels from the right edge.
/// </summary>
public void diez(){
muestraAyuda = true;
mensajeEn = "MENU \n\n In the menu, you can change weapons, activate invisibility shields and build a shelter (you must leave the spaceship before, you can only build one shelter per planet and to move it you must destroy it before).";
mensajeEs = "MENU \n\n En el menú se podrá cambiar de arma, activar escudos de invisibilidad y construir un refugio (para ello es necesario salir de la nave. Solo se puede construir uno por planeta y para moverlo hay que destruirlo antes).";
aro.texture = texturas[2];
aro.enabled = true;
if(timer<5.2f) aro.color = Color.yellow;
else if(timer<5.4f) aro.color = Color.white;
else timer = 5;
aro.pixelInset = new Rect(Screen.width-330 * Screen.width/width,80 * Screen.height/height,110 * Screen.width/width,110*Screen.width/width);

if(aro.transform.localScale.x<.02f){
	var scaleForX = aro.transform.localScale;
	scaleForX.x += .02f * Time.deltaTime;
	aro.transform.localScale = scaleForX;
	var scaleForY = aro.transform.localScale;
	scaleForY.y += .02f * Time.deltaTime;
	aro.transform.localScale = scaleForY;

}
else{
	var scaleForX = aro.transform.localScale;
	scaleForX.x = 0;
	aro.transform.localScale = scaleForX;
	var scaleForY = aro.transform.localScale;
	scaleForY.y = 0;
	aro.transform.localScale = scaleForY;


}
}
/// <summary>
/// Step 11: radar. The finger slides to the radar and then starts the radar arrow coroutine.
/// </summary>
public void Once(){
// Sets scriptPlayer.factor to zero on every frame this step runs.
scriptPlayer.factor = 0;
muestraAyuda = true;
mensajeEn = "RADAR \n\n The radar indicates the number of enemies in the scene and shows the location of the closest enemy, if you touch it, an arrow will appear to show you where it is.";
mensajeEs = "RADAR \n\n El radar indica la cantidad de enemigos en la escena y muestra la ubicación del enemigo más cercano. Si lo tocas aparecerá una flecha que te indicará donde se encuentra.";
if(scriptPlayer.tilt==0){
	if(!once){
		once = true;
		baja = 0;
		x = 759 * Screen.width/width;
		y = 107 * Screen.height/height;
	}
	finger[1].enabled=true;
	// Moves at 150 reference pixels per second until x reaches 842. The coroutine then starts
	// once: baja becomes 1, and Ok resets it through once.
	if(x<842 * Screen.width/width){
		x += 150 * Time.deltaTime * Screen.width/width;
		y += 150 * Time.deltaTime*Screen.height/height;
	}
	else if (baja==0){
		baja = 1;
		StartCoroutine(ScriptP.radarScript.flechaF());
	
	}
	finger[1].pixelInset = new Rect(x,y,0,0);


}
else{
	if(!once){
		once = true;
		baja = 0;
		x = 500 * Screen.width/width;
		y = 107 * Screen.height/height;
	}
	finger[0].enabled=true;
	// Tilt variant: finger[0] moves left from 500 to 433 before the coroutine starts.
	if(x>433 * Screen.width/width){
		x -= 150 * Time.deltaTime * Screen.width/width;
		y += 150 * Time.deltaTime*Screen.height/height;
	}
	else if(baja==0){
		baja = 1;
		StartCoroutine(ScriptP.radarScript.flechaF());
	
	}
	finger[0].pixelInset = new Rect(x,y,0,0);
}
}
/// <summary>
/// Step 12: views. Runs after a 2-second wait, so the flash window is 2 to 2.4 and timer resets to
/// 2.
/// </summary>
public void doce(){
muestraAyuda = true;
mensajeEn = "VIEWS \n\n The view button will allow you to change the camera view.";
mensajeEs = "VISTAS \n\n El botón vistas te permitirá cambiar la vista de la cámara.";
aro.texture = texturas[3];
aro.enabled = true;
if(timer<2.2f) aro.color = Color.yellow;
else if(timer<2.4f) aro.color = Color.white;
else timer = 2;
aro.pixelInset = new Rect(Screen.width-83.8f * Screen.width/width,578 * Screen.height/height,53.69f*Screen.width/width,95.5f*Screen.width/width);

if(aro.transform.localScale.x<.02f){
	var scaleForX = aro.transform.localScale;
	scaleForX.x += .02f * Time.deltaTime;
	aro.transform.localScale = scaleForX;
	var scaleForY = aro.transform.localScale;
	scaleForY.y += .02f * Time.deltaTime;
	aro.transform.localScale = scaleForY;

}
else{
	var scaleForX = aro.transform.localScale;
	scaleForX.x = 0;
	aro.transform.localScale = scaleForX;
	var scaleForY = aro.transform.localScale;
	scaleForY.y = 0;
	aro.transform.localScale = scaleForY;


}
}

/// <summary>
/// Step 13: information. Ring pulse over the 'i' button, with the same 2 to 2.4 flash.
/// </summary>
public void trece(){
muestraAyuda = true;
mensajeEn = "INFORMATION \n\n The 'i' button will show relevant information about the planets and holes.";
mensajeEs = "INFORMACIÓN \n\n El botón 'i' mostrará información relevante sobre los planetas y agujeros.";
aro.texture = texturas[5];
aro.enabled = true;
if(timer<2.2f) aro.color = Color.yellow;
else if(timer<2.4f) aro.color = Color.white;
else timer = 2;
aro.pixelInset = new Rect(Screen.width-209 * Screen.width/width,611 * Screen.height/height,97.175f*Screen.width/width,68.77f*Screen.width/width);

if(aro.transform.localScale.x<.02f){
	var scaleForX = aro.transform.localScale;
	scaleForX.x += .02f * Time.deltaTime;
	aro.transform.localScale = scaleForX;
	var scaleForY = aro.transform.localScale;
	scaleForY.y += .02f * Time.deltaTime;
	aro.transform.localScale = scaleForY;

}
else{
	var scaleForX = aro.transform.localScale;
	scaleForX.x = 0;
	aro.transform.localScale = scaleForX;
	var scaleForY = aro.transform.localScale;
	scaleForY.y = 0;
	aro.transform.localScale = scaleForY;


}
}
/// <summary>
/// Step 14: health bar and pause. The ring grows by 0.01 per second up to 0.01, still a one-second
/// pulse.
/// </summary>
public void catorce(){
muestraAyuda = true;
mensajeEn = "HEALTH BAR AND PAUSE \n\n The bar indicates the amount of health that the player has. \n The pause button, apart of stopping the game, will take you to a menu where you can modify more game settings and calibrate the device.";
mensajeEs = "BARA DE VIDA Y PAUSA \n\n La barra indica la cantidad de vida que le queda al jugador. \n El boton de pausa, además de detener el juego te llevará a un menú donde podrás modificar más configuraciones del juego y calibrar el dispositivo.";
aro.texture = texturas[6];
aro.enabled = true;
if(timer<2.2f) aro.color = Color.yellow;
else if(timer<2.4f) aro.color = Color.white;
else timer = 2;
// Positioned as fractions of the real screen: 1% from the left and 76% up.
aro.pixelInset = new Rect(Screen.width*.01f,.76f*Screen.height,200 * Screen.width/width,200 * Screen.width/width);

if(aro.transform.localScale.x<.01f){
	var scaleForX = aro.transform.localScale;
	scaleForX.x += .01f * Time.deltaTime;
	aro.transform.localScale = scaleForX;
	var scaleForY = aro.transform.localScale;
	scaleForY.y += .01f * Time.deltaTime;
	aro.transform.localScale = scaleForY;

}
else{
	var scaleForX = aro.transform.localScale;
	scaleForX.x = 0;
	aro.transform.localScale = scaleForX;
	var scaleForY = aro.transform.localScale;
	scaleForY.y = 0;
	aro.transform.localScale = scaleForY;


}
}
/// <summary>
/// Step 15: the closing message. Pressing Ok here moves the counter to 16, which closes the
/// tutorial.
/// </summary>
public void quince(){
muestraAyuda = true;
mensajeEn = "END OF THE TUTORIAL \n\n The tutorial has finished, if you still have further questions please send me an email with your questions to help@spacegame.example and I will gladly try to help you.";
mensajeEs = "FIN DEL TUTORIAL\n\n El tutorial ha finalizado. Si aun tienes más dudas por favor envíame un correo con tus dudas a help@spacegame.example que con gusto intentaré ayudarte.";
}
public void OnGUI() {
// timer counts only while nothing else is on screen: no pause, no planet display, no mission
// window, and not during the first second. It counts on the repaint, once a frame.
if(scriptPlayer.pause || scriptPlaneta1Terrain.mostrar || scriptHealth.misionGui || !cuenta) timer = 0;
else if(Event.current.type == EventType.Repaint) timer += Time.deltaTime;
// ratio ends as (Screen.width/width, Screen.height/height). Scaling around the origin lets every
// rect below use 1280x720 coordinates; at 1920x1080 both factors are 1.5.
var ratio = new Vector2 (1, 1);
Vector2 pivot;
pivot = new Vector2 (0, 0);
ratio -= new Vector2 (1-Screen.width/width, 1-Screen.height/height);
GUIUtility.ScaleAroundPivot(ratio, pivot);
// Font size shrinks slightly as the screen grows: 35 - 1.5 = 33.5 at 1080p, cast to 33.
GUI.skin.button.fontSize = (int)(35-Screen.height/height);
GUI.skin.label.fontSize = (int)(35-Screen.height/height);
GUI.contentColor = Color.yellow;
GUIStyle style = GUI.skin.GetStyle("Label");
style.alignment = TextAnchor.UpperCenter;
if(!Application.isLoadingLevel && !scriptPlayer.pause)
{
// While a message is shown, enemies are paused and scriptPlayer.factor is zeroed every frame.
if(muestraAyuda){
scriptEnemigo.pause = true;
scriptPlayer.factor = 0;
// An 800x380 panel centred in the reference space. The Ok, X, Yes and No buttons are laid out
// relative to it.
GUI.BeginGroup (new Rect (width/2 - 400, height/2 - 190, 800, 380));

// The background is drawn at 75% opacity, then alpha is restored to 1 so the text and buttons are
// opaque.
var alpha = 0.75f;
var GUIcolor = GUI.color;
GUIcolor.a = alpha;
GUI.color = GUIcolor;
GUI.DrawTexture (new Rect (0, 0, 800, 380), background);
alpha = 1;
var otherGUIColor = GUI.color;
otherGUIColor.a = alpha;
GUI.color = otherGUIColor;

if(!salir){
if(language == 0)GUI.Label (new Rect (0,0,800,300), mensajeEn);
else GUI.Label (new Rect (0,0,800,300), mensajeEs);

// Ok advances one step, restarts the timer, hides every hint graphic and clears once so the next
// step sets itself up again.
if(GUI.Button (new Rect (360,300,80,65), "Ok")){
mensaje++;
timer = 0;
muestraAyuda = false;
finger[0].enabled = false;
finger[1].enabled = false;
var scaleForX = aro.transform.localScale;
scaleForX.x = 0;
aro.transform.localScale = scaleForX;
var scaleForY = aro.transform.localScale;
scaleForY.y = 0;
aro.transform.localScale = scaleForY;
aro.enabled = false;
once = false;
once2 = !once2;
// Sets scriptPlayer.mostrarMenu as step 7 begins; siete waits on this flag.
if(mensaje == 7)scriptPlayer.mostrarMenu = true;
scriptEnemigo.pause = false;
// Past the last step, the tutorial closes the same way as the Yes button does.
if(mensaje == 16){
ns = false;
muestraAyuda = false;
scriptEnemigo.pause = false;
gameObject.SetActive(false);
}
}

}
// X opens a confirmation that replaces the message. Yes closes the tutorial and No returns to the
// current step.
if(GUI.Button(new Rect(770,0,30,25),"X")) salir = true;
if(salir){
if(language == 0)GUI.Label (new Rect (285, 150,250,100), "Quit tutorial?");
else GUI.Label (new Rect (285, 150,250,100), "¿Cerrar tutorial?");
if(GUI.Button (new Rect (540,140,80,65), yes)){

ns = false;
muestraAyuda = false;
scriptEnemigo.pause = false;
gameObject.SetActive(false);
}

else if(GUI.Button (new Rect (200,140,80,65), "No")) salir = false;

}
GUI.EndGroup();
// The swinging device image is drawn only for step 0 with tilt 0, rotated around the screen centre
// by angle.
if(mensaje == 0 && !salir && scriptPlayer.tilt==0){
pivot = new Vector2 (Screen.width/2, Screen.height/2);
GUIUtility.RotateAroundPivot(angle, pivot);
GUI.DrawTexture(new Rect(width/2-125-Screen.width/width, height/2-15-Screen.height/height,250-Screen.width/width, 100-Screen.height/height), movil);
}
}
// Sun warning: applies while once2 is false and the player is less than 600 units from the world
// origin.
if(!once2 && !(Vector3.Distance(ScriptP.myTransform.position, Vector3.zero)>=600)){
scriptPlayer.factor=0;
// On entering this state, the timer restarts and hyperspeed is switched off. The message appears
// once timer passes 2.
if(!once){
timer = 0;
once = true;
scriptPlayer.hyperOn = false;

}
if(timer>2){
muestraAyuda = true;
mensajeEn = "SUN \n\n You cannot be so close to the sun. \n If the sun comes between the spaceship and the destination planet, you must dodge it or the spaceship will be destroyed.";
mensajeEs = "SOL \n\n No se puede estar tan cerca del sol. \n Si el sol se interpone entre la nave y el planeta destino, debes esquivarlo o la nave será destruida.";


}


}

}
else {
// While a level is loading or the game is paused, both fingers are hidden.
finger[0].enabled = false;
finger[1].enabled = false;
}
}
}
