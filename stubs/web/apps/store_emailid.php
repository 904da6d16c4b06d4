Stand-in for the email store's answer to store_emailid.php; the game reads only that the request succeeded.
