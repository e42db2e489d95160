/*
 * Plays background music on one source and one-shot coin, shield and game-over clips on another.
 * Awake makes the latest instance the shared Instance, so calls made before the scene wakes find
 * null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance { get; private set; }
    [SerializeField] private AudioSource musicSource;
    [SerializeField] private AudioSource effectsSource;
    [SerializeField] private AudioClip coinClip;
    [SerializeField] private AudioClip protectorClip;
    [SerializeField] private AudioClip gameOverClip;

    private void Awake()
    {
        Instance = this;
    }

    public void PlayBgMusic()
    {
        musicSource.Play();
    }
    public void PlayCoinClip()
    {
        effectsSource.PlayOneShot(coinClip);
    }
    public void PlayProtectorClip()
    {
        effectsSource.PlayOneShot(protectorClip);
    }
    public void PlayGameOver()
    {
        effectsSource.PlayOneShot(gameOverClip);
    }
}
