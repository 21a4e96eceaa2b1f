/*
 * Shows short movies with sound in the top-right corner, at most one at a time: either a random
 * ambient clip offered each period seconds or a success or fail clip requested from outside. The
 * public play methods only raise flags, and OnGUI starts, draws and tears down every movie.
 */
using UnityEngine;
using System;

public class USAV_MovieScript : MonoBehaviour {
	
	public MovieTexture[] movies;
	public MovieTexture[] successMovies;
	public MovieTexture[] failMovies;
	private MovieTexture curMovie = null;
	public int period;
	private float timeSinceStart = 0;
	private AudioSource audioSource;
	private int initialLeftPosition;
	private int width;
	private int height;
	public int widthScalingFactor = 14;
	public int heightScalingFactor = 14;
	
	private bool successMovieFlag = false;
	private bool failMovieFlag = false;
	
	// Use this for initialization
	void Start () {
		timeSinceStart = 0;
		audioSource = GetComponent<AudioSource>();
		
		// Uses integer division: at 1920x1080 with factors of 14 the movie is 137 by 77 pixels,
		// placed at left 1783 so it touches the right edge.
		width = Screen.width/widthScalingFactor;
		height = Screen.height/heightScalingFactor;
		initialLeftPosition = Screen.width - width;
	}
	
	void FixedUpdate(){
		// Counts seconds in fixed-timestep steps; OnGUI compares the total with period and resets
		// it.
		timeSinceStart += Time.deltaTime;
	}
	
	void OnGUI(){
		// A request starts a movie only when nothing is playing, and the flag is cleared either
		// way, so a request made during another movie is dropped. If both flags are set, success
		// wins and fail is dropped.
		if(successMovieFlag){
			if(curMovie == null){
				curMovie = successMovies[getRandomSuccessMovie()];
				GUI.DrawTexture(new Rect(initialLeftPosition, 0, width, height), curMovie);
				audioSource.clip = curMovie.audioClip;
				curMovie.Play();
				audioSource.Play();
			}
			successMovieFlag = false;
		}
		
		if(failMovieFlag){
			if(curMovie == null){
				curMovie = failMovies[getRandomFailMovie()];
				GUI.DrawTexture(new Rect(initialLeftPosition, 0, width, height), curMovie);
				audioSource.clip = curMovie.audioClip;
				curMovie.Play();
				audioSource.Play();
			}
			failMovieFlag = false;
		}
		
		// A finished movie is stopped and its clip detached so the next one can start; an ambient
		// movie is tried only after period has passed, with a 50 percent chance.
		if(curMovie != null && !curMovie.isPlaying){
			curMovie.Stop();
			curMovie = null;
			audioSource.Stop();
			audioSource.clip = null;
		} else if(curMovie != null && curMovie.isPlaying) {
			GUI.DrawTexture(new Rect(initialLeftPosition, 0, width, height), curMovie);
		} else if (timeSinceStart > period){
			timeSinceStart = 0;
			if(curMovie == null && getRandomBoolean()){
				curMovie = movies[getRandomMovie()];
				GUI.DrawTexture(new Rect(initialLeftPosition, 0, width, height), curMovie);
				audioSource.clip = curMovie.audioClip;
				curMovie.Play();
				audioSource.Play();
			}
		}
	}
	
	public void playSuccessMovie(){
		successMovieFlag = true;
	}
	
	public void playFailMovie(){
		failMovieFlag = true;
	}
	
	static bool getRandomBoolean() {
    	return UnityEngine.Random.value > 0.5;
	}
	
	private int getRandomMovie() {
		// Random.value can reach 1.0, so the product can equal Length: with 3 movies, 1.0 gives 3,
		// which is pulled back to 2. An empty array yields -1.
		int element = (int)(UnityEngine.Random.value * movies.Length);
		
		// may happen if Random.value is exactly 1.0 or awfully close..
		if(element == movies.Length)
			--element;
		
		return element;
	}
	
	private int getRandomSuccessMovie() {
		int element = (int)(UnityEngine.Random.value * successMovies.Length);
		
		// may happen if Random.value is exactly 1.0 or awfully close..
		if(element == successMovies.Length)
			--element;
		
		return element;
	}
	
	private int getRandomFailMovie() {
		int element = (int)(UnityEngine.Random.value * failMovies.Length);
		
		// may happen if Random.value is exactly 1.0 or awfully close..
		if(element == failMovies.Length)
			--element;
		
		return element;
	}
}
