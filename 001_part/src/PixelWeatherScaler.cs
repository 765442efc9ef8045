/*
 * Unity editor window that rescales the particle systems under the current selection and controls
 * their playback. A menu entry opens the window, and each OnGUI pass reports what is selected,
 * reads the multiplier from a slider and draws the buttons. The Scale button visits every selected
 * object and each ParticleSystem on it or its children, stopping it, passing it to scaleParticle
 * and playing it again. The Play, Pause, Stop and Clear buttons use the same walk over the
 * selection with the matching playback call. scaleMultiplier is the only state kept, and both
 * scaleParticle and scaleACV read it.
 */
using UnityEngine;
using UnityEditor;

[System.Serializable]
public class PixelWeatherScaler : EditorWindow
{
	/// <summary>
	/// Factor applied by the Scale button, where 2 doubles and 0.5 halves each scaled value; the
	/// constructor starts it at 2 and the slider keeps it between 0.1 and 5.
	/// </summary>
	public float scaleMultiplier;
	public PixelWeatherScaler()
	{
		scaleMultiplier = 2.0f;
	}

	[MenuItem("Window/Pixel Weather Scale Tool")]
	public static void  ShowWindow ()
	{
	    // GetWindow returns the open window of this type if there is one and otherwise creates it.
	    var window = GetWindow(typeof(PixelWeatherScaler));
	    window.titleContent = new GUIContent("Pixel Weather");
		window.minSize = new Vector2 (340, 110);
	}

	public void OnGUI()
	{
		EditorGUILayout.LabelField("Pixel Weather Scale Tool", EditorStyles.boldLabel);

		var message = "Select a particle or weather system";
		// No selection keeps the prompt, one object shows its name, and three objects show "3
		// particles selected".
		if (Selection.gameObjects.Length == 1){
			message = "Selected Particle : " + Selection.gameObjects[0].name;
		}else if (Selection.gameObjects.Length > 1){
			message = "Selected Particle : " + Selection.gameObjects.Length + " particles selected";
		}
		EditorGUILayout.LabelField(message, EditorStyles.miniLabel);

		EditorGUILayout.Space();
		// The slider value is written back on every GUI pass, so the field always holds what was
		// last shown.
		scaleMultiplier = EditorGUILayout.Slider("Scale Multiplier :", scaleMultiplier, 0.1f, 5);

		if (GUILayout.Button("Scale", EditorStyles.miniButton)){

			for (var i = 0; i < Selection.gameObjects.Length; ++i) {
				ParticleSystem[] particleObject = null;
				// GetComponentsInChildren also returns a ParticleSystem on the selected object
				// itself, not only on its descendants.
				particleObject = Selection.gameObjects[i].GetComponentsInChildren<ParticleSystem>();
				for (var p = 0; p < particleObject.Length; p++) {
					// Stopping before scaling and playing afterwards makes the system restart with
					// the new values.
					particleObject[p].Stop();
					scaleParticle(Selection.gameObjects[i], particleObject[p]);
					particleObject[p].Play();
				}
			}
		}

		EditorGUILayout.BeginHorizontal();

		if (GUILayout.Button("Play", EditorStyles.miniButtonLeft) )
         	playParticles();
      	if (GUILayout.Button("Pause",EditorStyles.miniButtonMid) )
         	pauseParticles();
		if (GUILayout.Button("Stop", EditorStyles.miniButtonMid) )
			stopParticles();
		if (GUILayout.Button("Clear", EditorStyles.miniButtonRight) )
			clearParticles();

		EditorGUILayout.EndHorizontal();
	}

	public void playParticles(){
		for (var i = 0; i < Selection.gameObjects.Length; ++i) {
			ParticleSystem[] particleObject = null;
			particleObject = Selection.gameObjects[i].GetComponentsInChildren<ParticleSystem>();
			for (var p = 0; p < particleObject.Length; p++) {
				particleObject[p].Play();
			}
		}
	}

	public void pauseParticles(){
		for (var i = 0; i < Selection.gameObjects.Length; ++i) {
			ParticleSystem[] particleObject = null;
			particleObject = Selection.gameObjects[i].GetComponentsInChildren<ParticleSystem>();
			for (var p = 0; p < particleObject.Length; p++) {
				particleObject[p].Pause();
			}
		}
	}

	public void stopParticles(){
		for (var i = 0; i < Selection.gameObjects.Length; ++i) {
			ParticleSystem[] particleObject = null;
			particleObject = Selection.gameObjects[i].GetComponentsInChildren<ParticleSystem>();
			for (var p = 0; p < particleObject.Length; p++) {
				particleObject[p].Pause();
				particleObject[p].Stop();
			}
		}
	}

	public void clearParticles(){
		for (var i = 0; i < Selection.gameObjects.Length; ++i) {
			ParticleSystem[] particleObject = null;
			particleObject = Selection.gameObjects[i].GetComponentsInChildren<ParticleSystem>();
			for (var p = 0; p < particleObject.Length; p++) {
				particleObject[p].Stop();
				// Stop halts emission, then Clear removes the particles already alive.
				particleObject[p].Clear();
			}
		}
	}

	/// <summary>
	/// A system on the selected object keeps its position, while one on a child has its local
	/// position multiplied so the layout grows with it; a child at (0,1,0) with multiplier 2 moves
	/// to (0,2,0).
	/// </summary>
	public void scaleParticle(GameObject _gameObj, ParticleSystem _thisParticle){

		// set transform and sizes
		if (_gameObj != _thisParticle.gameObject)_thisParticle.transform.localPosition *= scaleMultiplier;
		_thisParticle.startSize *= scaleMultiplier;
		_thisParticle.gravityModifier *= scaleMultiplier;
		_thisParticle.startSpeed *= scaleMultiplier;

		// create serialisedObject to set values in script
		var serializedObject = new SerializedObject(_thisParticle);

		// Shape and module fields are reached through their serialized property paths, and each
		// found float is multiplied in place.
		serializedObject.FindProperty("ShapeModule.boxX").floatValue *= scaleMultiplier;
		serializedObject.FindProperty("ShapeModule.boxY").floatValue *= scaleMultiplier;
		serializedObject.FindProperty("ShapeModule.boxZ").floatValue *= scaleMultiplier;
		serializedObject.FindProperty("ShapeModule.radius").floatValue *= scaleMultiplier;
        // Curve-based values are scaled key by key through scaleACV, for both the min and max
        // curve of each axis.
        scaleACV(serializedObject.FindProperty("VelocityModule.x.minCurve"));
        scaleACV(serializedObject.FindProperty("VelocityModule.x.maxCurve"));
        scaleACV(serializedObject.FindProperty("VelocityModule.y.minCurve"));
        scaleACV(serializedObject.FindProperty("VelocityModule.y.maxCurve"));
        scaleACV(serializedObject.FindProperty("VelocityModule.z.minCurve"));
        scaleACV(serializedObject.FindProperty("VelocityModule.z.maxCurve"));
        serializedObject.FindProperty("ClampVelocityModule.x.scalar").floatValue *= scaleMultiplier;
		serializedObject.FindProperty("ClampVelocityModule.y.scalar").floatValue *= scaleMultiplier;
		serializedObject.FindProperty("ClampVelocityModule.z.scalar").floatValue *= scaleMultiplier;
		serializedObject.FindProperty("ClampVelocityModule.magnitude.scalar").floatValue *= scaleMultiplier;
        scaleACV(serializedObject.FindProperty("ClampVelocityModule.x.minCurve"));
        scaleACV(serializedObject.FindProperty("ClampVelocityModule.x.maxCurve"));
        scaleACV(serializedObject.FindProperty("ClampVelocityModule.y.minCurve"));
        scaleACV(serializedObject.FindProperty("ClampVelocityModule.y.maxCurve"));
        scaleACV(serializedObject.FindProperty("ClampVelocityModule.z.minCurve"));
        scaleACV(serializedObject.FindProperty("ClampVelocityModule.z.maxCurve"));
        scaleACV(serializedObject.FindProperty("ClampVelocityModule.magnitude.minCurve"));
        scaleACV(serializedObject.FindProperty("ClampVelocityModule.magnitude.maxCurve"));
        scaleACV(serializedObject.FindProperty("ForceModule.x.minCurve"));
        scaleACV(serializedObject.FindProperty("ForceModule.x.maxCurve"));
        scaleACV(serializedObject.FindProperty("ForceModule.y.minCurve"));
        scaleACV(serializedObject.FindProperty("ForceModule.y.maxCurve"));
        scaleACV(serializedObject.FindProperty("ForceModule.z.minCurve"));
        scaleACV(serializedObject.FindProperty("ForceModule.z.maxCurve"));
        // Constant velocity and force values live in the scalar fields, apart from the curves
        // scaled above.
        serializedObject.FindProperty("VelocityModule.x.scalar").floatValue *= scaleMultiplier;
		serializedObject.FindProperty("VelocityModule.y.scalar").floatValue *= scaleMultiplier;
		serializedObject.FindProperty("VelocityModule.z.scalar").floatValue *= scaleMultiplier;
		serializedObject.FindProperty("ForceModule.x.scalar").floatValue *= scaleMultiplier;
		serializedObject.FindProperty("ForceModule.y.scalar").floatValue *= scaleMultiplier;
		serializedObject.FindProperty("ForceModule.z.scalar").floatValue *= scaleMultiplier;

		// Writes the serialized edits back to the particle system; without this call none of the
		// changes made through serializedObject take effect.
		serializedObject.ApplyModifiedProperties();

	}

	/// <summary>
	/// Multiplies the value of every key and leaves key times alone, so a key at value 1.5 becomes
	/// 3 with multiplier 2. The keys array is a copy, so it must be assigned back to the curve and
	/// the curve back to the property.
	/// </summary>
	public void scaleACV(SerializedProperty property){
		var curve = property.animationCurveValue;
		var keys = curve.keys;
		for (var i = 0; i < curve.keys.Length ; ++i) {
			keys[i].value *= scaleMultiplier;
		}
		curve.keys = keys;
		property.animationCurveValue = curve;
	}

}
