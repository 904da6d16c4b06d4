Stand-in for the referrer store's answer to download.php; the game reads only that the request succeeded.
