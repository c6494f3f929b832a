/*
 * Translates fixed interface and dialogue strings between English and Indonesian, choosing the
 * language from the static DreadOut.language value at the moment of each call. Text maps a string
 * key to its display text, and Convo maps a numeric dialogue id to a spoken line. Neither method
 * caches anything, so a change to DreadOut.language takes effect on the very next call without any
 * refresh step. A value of 0 gives the English text and any other value gives the Indonesian text,
 * so there is no third choice and no out-of-range value.
 */
using System;
using UnityEngine;

[Serializable]
public class Language : MonoBehaviour {
	public Language() {
	}
	/// <summary>
	/// Looks up tx as an exact, case-sensitive key and returns its text in the current language.
	/// Most keys are the English text itself, so an English caller sees the key echoed back; keys
	/// starting with # are identifiers whose English output differs from the key. A key with no
	/// match is returned unchanged, so untranslated strings still display in whatever form the
	/// caller passed.
	/// </summary>
	public static string Text(string tx) {
		// Every branch, default included, assigns result before its break, which definite
		// assignment requires before the return.
		string result;
		// A string switch compares ordinally, so 'YES' and 'Yes' are separate keys with separate
		// outputs, and a stray space or a different capital letter falls through to default. A
		// null tx matches no case and also goes to default.
		switch (tx) {
		// Some entries return the same text in both languages, as here; they still need a case so
		// that they go through the same lookup as the rest.
		case "MENU": result = ((DreadOut.language != 0) ? "MENU" : "MENU"); break;
		case "NEW GAME": result = ((DreadOut.language != 0) ? "GAME BARU" : "NEW GAME"); break;
		case "START NEW GAME": result = ((DreadOut.language != 0) ? "MULAI GAME BARU" : "START NEW GAME"); break;
		case "LOAD GAME": result = ((DreadOut.language != 0) ? "PANGGIL GAME" : "LOAD GAME"); break;
		case "EXIT GAME": result = ((DreadOut.language != 0) ? "KELUAR GAME" : "EXIT GAME"); break;
		case "RESUME GAME": result = ((DreadOut.language != 0) ? "LANJUT GAME" : "RESUME GAME"); break;
		case "LOADING GAME...": result = ((DreadOut.language != 0) ? "MEMUAT GAME..." : "LOADING GAME..."); break;
		case "CONTINUE GAME": result = ((DreadOut.language != 0) ? "TERUSKAN GAME" : "CONTINUE GAME"); break;
		case "MAIN MENU": result = ((DreadOut.language != 0) ? "MENU UTAMA" : "MAIN MENU"); break;
		case "EXIT TO MAIN MENU": result = ((DreadOut.language != 0) ? "KEMBALI KE MENU UTAMA" : "EXIT TO MAIN MENU"); break;
		case "GALLERY": result = ((DreadOut.language != 0) ? "GALERI" : "GALLERY"); break;
		case "TUTORIAL": result = ((DreadOut.language != 0) ? "PETUNJUK" : "TUTORIAL"); break;
		case "HOW TO PLAY THE GAME": result = ((DreadOut.language != 0) ? "CARA BERMAIN" : "HOW TO PLAY THE GAME"); break;
		case "SETTINGS": result = ((DreadOut.language != 0) ? "PENGATURAN" : "SETTINGS"); break;
		case "GRAPHICS SETTINGS": result = ((DreadOut.language != 0) ? "PENGATURAN GRAFIS" : "GRAPHICS SETTINGS"); break;
		// Each case reads DreadOut.language afresh: Text("EXIT") gives "EXIT" when the value is 0
		// and "KELUAR" when it is 1 or any other non-zero value, negatives included.
		case "EXIT": result = ((DreadOut.language != 0) ? "KELUAR" : "EXIT"); break;
		case "BACK": result = ((DreadOut.language != 0) ? "KEMBALI" : "BACK"); break;
		case "SELECT GAME PROFILE": result = ((DreadOut.language != 0) ? "PILIH PROFIL GAME" : "SELECT GAME PROFILE"); break;
		case "ALL GAME PROGRESS FOR THIS PROFILE WILL BE LOST!": result = ((DreadOut.language != 0) ? "SEMUA PROGRES GAME DI PROFIL INI AKAN DIHAPUS!" : "ALL GAME PROGRESS FOR THIS PROFILE WILL BE LOST!"); break;
		// The trailing space is part of the key and of both outputs, so callers can append a name
		// or slot label directly; "OVERWRITE" without the space matches nothing and comes back
		// unchanged.
		case "OVERWRITE ": result = ((DreadOut.language != 0) ? "TUMPUK " : "OVERWRITE "); break;
		case "PROFILE SETTING": result = ((DreadOut.language != 0) ? "PENGATURAN PROFIL" : "PROFILE SETTING"); break;
		case "ONLINE PROFILES": result = ((DreadOut.language != 0) ? "PROFIL ONLINE" : "ONLINE PROFILES"); break;
		case "Enter Your Name": result = ((DreadOut.language != 0) ? "Masukkan Nama Anda" : "Enter Your Name"); break;
		case "Audio Settings": result = ((DreadOut.language != 0) ? "Pengaturan Suara" : "Audio Settings"); break;
		case "SOUND SETTINGS": result = ((DreadOut.language != 0) ? "PENGATURAN SUARA" : "SOUND SETTINGS"); break;
		case "Graphics Settings": result = ((DreadOut.language != 0) ? "Pengaturan Tampilan" : "Graphics Settings"); break;
		case "GRAPHIC SETTINGS": result = ((DreadOut.language != 0) ? "PENGATURAN TAMPILAN" : "GRAPHIC SETTINGS"); break;
		case "Game Settings": result = ((DreadOut.language != 0) ? "Pengaturan Game" : "Game Settings"); break;
		case "GAME SETTINGS": result = ((DreadOut.language != 0) ? "PENGATURAN GAME" : "GAME SETTINGS"); break;
		case "ADJUST BRIGHTNESS": result = ((DreadOut.language != 0) ? "ATUR PENCAHAYAAN" : "ADJUST BRIGHTNESS"); break;
		case "RESTORE DEFAULT": result = ((DreadOut.language != 0) ? "KEMBALI KE DEFAULT" : "RESTORE DEFAULT"); break;
		case "MOUSE SENSITIVITY": result = ((DreadOut.language != 0) ? "SENSITIFITAS MOUSE" : "MOUSE SENSITIVITY"); break;
		// Whole sentences are keys as well, so a caller must pass the sentence exactly,
		// punctuation and spacing included, to get the translation.
		case "Only one DreadOut logo should be visible": result = ((DreadOut.language != 0) ? "Hanya satu logo Dreadout yang harusnya terlihat." : "Only one DreadOut logo should be visible"); break;
		case "SUPPORT THIS GAME BY:": result = ((DreadOut.language != 0) ? "DUKUNG GAME INI DENGAN CARA:" : "SUPPORT THIS GAME BY:"); break;
		case "Enter comments :": result = ((DreadOut.language != 0) ? "Masukkan komentar :" : "Enter comments :"); break;
		case "EXIT TO MENU?": result = ((DreadOut.language != 0) ? "KEMBALI KE MENU?" : "EXIT TO MENU?"); break;
		case "CURRENT PROGRESS FOR THIS PROFILE WILL BE LOST!": result = ((DreadOut.language != 0) ? "PROGRES GAME DI PROFIL INI AKAN HILANG!" : "CURRENT PROGRESS FOR THIS PROFILE WILL BE LOST!"); break;
		case "You are connected to facebook as :": result = ((DreadOut.language != 0) ? "Anda terkoneksi ke facebook sebagai :" : "You are connected to facebook as :"); break;
		case "You are not signed in.": result = ((DreadOut.language != 0) ? "Anda belum terkoneksi." : "You are not signed in."); break;
		// This mixed-case key is separate from ONLINE PROFILES above and ONLINE PROFILE below,
		// which differ by case or by a final S, so each screen must pass the exact form it wants.
		case "Online Profiles": result = ((DreadOut.language != 0) ? "Profil Online" : "Online Profiles"); break;
		case "ONLINE PROFILE": result = ((DreadOut.language != 0) ? "PROFIL ONLINE" : "ONLINE PROFILE"); break;
		case "SELECT LANGUAGE": result = ((DreadOut.language != 0) ? "PILIH BAHASA" : "SELECT LANGUAGE"); break;
		case "Music": result = ((DreadOut.language != 0) ? "Musik" : "Music"); break;
		case "SFX": result = ((DreadOut.language != 0) ? "SFX" : "SFX"); break;
		case "Voice": result = ((DreadOut.language != 0) ? "Suara" : "Voice"); break;
		case "SCREEN RESOLUTION": result = ((DreadOut.language != 0) ? "RESOLUSI LAYAR" : "SCREEN RESOLUTION"); break;
		case "GRAPHIC QUALITY": result = ((DreadOut.language != 0) ? "KUALITAS GRAFIS" : "GRAPHIC QUALITY"); break;
		case "IMAGE EFFECT": result = ((DreadOut.language != 0) ? "EFEK GAMBAR" : "IMAGE EFFECT"); break;
		case "RENDERING METHOD": result = ((DreadOut.language != 0) ? "METODA RENDER" : "RENDERING METHOD"); break;
		case "LEVEL OF DETAIL": result = ((DreadOut.language != 0) ? "TINGKAT KETELITIAN" : "LEVEL OF DETAIL"); break;
		// The Indonesian outputs for CONFIRM and PASTE, Tetapkan and Salin, are quoted by name in
		// the token instructions near the end of the switch, so changing one here means changing
		// that instruction line too.
		case "CONFIRM": result = ((DreadOut.language != 0) ? "TETAPKAN" : "CONFIRM"); break;
		case "CANCEL": result = ((DreadOut.language != 0) ? "BATAL" : "CANCEL"); break;
		case "NEXT STEP": result = ((DreadOut.language != 0) ? "LANJUTKAN" : "NEXT STEP"); break;
		case "GET TOKEN": result = ((DreadOut.language != 0) ? "AMBIL TOKEN" : "GET TOKEN"); break;
		case "Apply": result = ((DreadOut.language != 0) ? "Pasang" : "Apply"); break;
		case "Mouse Sensitivity": result = ((DreadOut.language != 0) ? "Sensitifitas Mouse" : "Mouse Sensitivity"); break;
		// The axis option labels keep the letter X or Y in both languages, so the axis shown stays
		// the same whichever language is active.
		case "Invert Mouse X": result = ((DreadOut.language != 0) ? "Mouse X Terbalik" : "Invert Mouse X"); break;
		case "Invert Mouse Y": result = ((DreadOut.language != 0) ? "Mouse Y Terbalik" : "Invert Mouse Y"); break;
		case "Control Config": result = ((DreadOut.language != 0) ? "Konfigurasi Kendali" : "Control Config"); break;
		case "SUBTITLES": result = ((DreadOut.language != 0) ? "SUBTITLES" : "SUBTITLES"); break;
		case "LANGUAGE": result = ((DreadOut.language != 0) ? "BAHASA" : "LANGUAGE"); break;
		case "CONTROL CONFIGURATION": result = ((DreadOut.language != 0) ? "KONFIGURASI KENDALI" : "CONTROL CONFIGURATION"); break;
		case "Keyboard - Click to customize": result = ((DreadOut.language != 0) ? "Keyboard - Klik untuk merubah" : "Keyboard - Click to customize"); break;
		// The control names from here to Camera Mode label key bindings; the lookup returns only
		// the caption, not the bound key.
		case "Forward": result = ((DreadOut.language != 0) ? "Maju" : "Forward"); break;
		case "Backward": result = ((DreadOut.language != 0) ? "Mundur" : "Backward"); break;
		case "Left": result = ((DreadOut.language != 0) ? "Kiri" : "Left"); break;
		case "Right": result = ((DreadOut.language != 0) ? "Kanan" : "Right"); break;
		case "Crouch": result = ((DreadOut.language != 0) ? "Merangkak" : "Crouch"); break;
		case "Sprint": result = ((DreadOut.language != 0) ? "Lari" : "Sprint"); break;
		case "Use": result = ((DreadOut.language != 0) ? "Pakai" : "Use"); break;
		case "Mouse - Click to customize": result = ((DreadOut.language != 0) ? "Mouse - Klik untuk merubah" : "Mouse - Click to customize"); break;
		case "Shoot": result = ((DreadOut.language != 0) ? "Tembak" : "Shoot"); break;
		case "Camera Mode": result = ((DreadOut.language != 0) ? "Mode Kamera" : "Camera Mode"); break;
		case "DreadOut User Profile": result = ((DreadOut.language != 0) ? "Profil Pengguna Dreadout" : "DreadOut User Profile"); break;
		case "Facebook Connect": result = ((DreadOut.language != 0) ? "Sambung Facebook" : "Facebook Connect"); break;
		case "YouTube Connect": result = ((DreadOut.language != 0) ? "Sambung YouTube" : "YouTube Connect"); break;
		case "Twitter Connect": result = ((DreadOut.language != 0) ? "Sambung Twitter" : "Twitter Connect"); break;
		case "ARE YOU SURE?": result = ((DreadOut.language != 0) ? "ANDA YAKIN?" : "ARE YOU SURE?"); break;
		// QUIT GAME and EXIT GAME both yield KELUAR GAME in Indonesian, so several keys share one
		// output and the Indonesian text cannot be mapped back to a single key.
		case "QUIT GAME": result = ((DreadOut.language != 0) ? "KELUAR GAME" : "QUIT GAME"); break;
		case "RETURN TO DESKTOP?": result = ((DreadOut.language != 0) ? "KEMBALI KE DESKTOP?" : "RETURN TO DESKTOP?"); break;
		case "YES": result = ((DreadOut.language != 0) ? "YA" : "YES"); break;
		case "NO": result = ((DreadOut.language != 0) ? "TIDAK" : "NO"); break;
		case "Yes": result = ((DreadOut.language != 0) ? "Ya" : "Yes"); break;
		case "No": result = ((DreadOut.language != 0) ? "Tidak" : "No"); break;
		case "On": result = ((DreadOut.language != 0) ? "Nyala" : "On"); break;
		case "Off": result = ((DreadOut.language != 0) ? "Mati" : "Off"); break;
		case "OK": result = ((DreadOut.language != 0) ? "OK" : "OK"); break;
		case "PASTE": result = ((DreadOut.language != 0) ? "SALIN" : "PASTE"); break;
		// The key and both results keep a leading and a trailing space, so the returned word can
		// sit between two other strings, for example a label and a name, without the caller adding
		// spaces.
		case " AS ": result = ((DreadOut.language != 0) ? " SEBAGAI " : " AS "); break;
		case "CONNECTED": result = ((DreadOut.language != 0) ? "TERSAMBUNG" : "CONNECTED"); break;
		case "SIGN OUT": result = ((DreadOut.language != 0) ? "SIGN OUT" : "SIGN OUT"); break;
		case "USER NAME": result = ((DreadOut.language != 0) ? "NAMA USER" : "USER NAME"); break;
		case "MUSIC VOLUME": result = ((DreadOut.language != 0) ? "VOLUME MUSIK" : "MUSIC VOLUME"); break;
		case "SFX VOLUME": result = ((DreadOut.language != 0) ? "VOLUME SFX" : "SFX VOLUME"); break;
		case "YOU ARE NOT SIGNED IN.": result = ((DreadOut.language != 0) ? "ANDA BELUM SIGN-IN" : "YOU ARE NOT SIGNED IN."); break;
		// Keys starting with # are short identifiers rather than English text, so the output in
		// either language never equals the key; a caller must use the exact tag, because an
		// unknown tag such as "#10" would be shown raw.
		case "#browserpop": result = ((DreadOut.language != 0) ? "Browser anda akan terbuka, log in ke Facebook dan copy token anda ke kotak dibawah." : "Copy your magic token in the text box below."); break;
		// The numbered # keys hold tutorial prompts: #1 asks whether to start, and each later
		// number carries one hint.
		case "#1": result = ((DreadOut.language != 0) ? "Anda ingin memulai tutorial?" : "Do yout want to start tutorial?"); break;
		// A key and its b partner are two halves of one sentence, as in "Press" and "to move.", so
		// the caller shows something between them, which this method does not supply; #4 and #5
		// reuse the same first half with their own b parts.
		case "#2": result = ((DreadOut.language != 0) ? "Tekan" : "Press"); break;
		case "#2b": result = ((DreadOut.language != 0) ? "Untuk Bergerak." : "to move."); break;
		case "#3": result = ((DreadOut.language != 0) ? "Gunakan mouse untuk melihat lihat." : "Use mouse to look around."); break;
		case "#4": result = ((DreadOut.language != 0) ? "Tekan" : "Press"); break;
		case "#4b": result = ((DreadOut.language != 0) ? "untuk memasang sesuatu." : "to equip."); break;
		case "#5": result = ((DreadOut.language != 0) ? "Tekan" : "Press"); break;
		case "#5b": result = ((DreadOut.language != 0) ? "untuk berinteraksi." : "to interact with object."); break;
		// The English text here contains a \n line break, so a text display renders it on two
		// lines; the Indonesian text is a single line, so the two languages wrap differently.
		case "#6": result = ((DreadOut.language != 0) ? "Linda dapat merasakan keberadaan mahluk supernatural, pinggiran layar akan berubah warna bila Linda dekat dengan sesuatu yang supernatural." : "Linda has an ability to sense supernatural presence, \n the edge of the screen changed color depends on the type of event she encountered."); break;
		case "#7": result = ((DreadOut.language != 0) ? "Klik kanan mouse untuk merubah view kamera" : "Right click the mouse to toggle between camera view."); break;
		case "#8": result = ((DreadOut.language != 0) ? "Klik kiri mouse untuk menembakkan kamera." : "Left click to shoot the camera."); break;
		case "#9": result = ((DreadOut.language != 0) ? "Buka mata dan telinga untuk tanda tanda yang dapat membantu Linda dalam petualangannya." : "You are on your own now, open your eyes and ears \n for any signs that might help Linda on her journey."); break;
		case "Login Failed!": result = ((DreadOut.language != 0) ? "Login Gagal!" : "Login Failed!"); break;
		case "Login Success!": result = ((DreadOut.language != 0) ? "Login Berhasil!" : "Login Success!"); break;
		case "Registration Failed!": result = ((DreadOut.language != 0) ? "Registrasi Gagal!" : "Registration Failed!"); break;
		case "Registration Success!": result = ((DreadOut.language != 0) ? "Registrasi Berhasil!" : "Registration Success!"); break;
		case "Registration": result = ((DreadOut.language != 0) ? "Registrasi" : "Registration"); break;
		// These longer keys read as one-line descriptions of menu entries such as start, continue,
		// settings, gallery, credits and exit, and they translate like any other key.
		case "START GAME FROM THE BEGINNING": result = ((DreadOut.language != 0) ? "MULAI GAME DARI AWAL" : "START GAME FROM THE BEGINNING"); break;
		case "CONTINUE FROM LAST CHECKPOINT": result = ((DreadOut.language != 0) ? "LANJUTKAN DARI CHECKPOINT" : "CONTINUE FROM LAST CHECKPOINT"); break;
		case "CHANGE GAME AND SOCIAL MEDIA OPTIONS": result = ((DreadOut.language != 0) ? "UBAH GAME DAN OPSI MEDIA SOSIAL " : "CHANGE GAME AND SOCIAL MEDIA OPTIONS"); break;
		case "VIEW SNAPSHOTS": result = ((DreadOut.language != 0) ? "LIHAT HASIL FOTO" : "VIEW SNAPSHOTS"); break;
		case "SHOW GAME CREDITS": result = ((DreadOut.language != 0) ? "TIM PENGEMBANG GAME" : "SHOW GAME CREDITS"); break;
		case "RETURN TO THE LAND OF THE LIVING": result = ((DreadOut.language != 0) ? "KEMBALI KE DUNIA NYATA" : "RETURN TO THE LAND OF THE LIVING"); break;
		case "REGISTER DREADOUT ACCOUNT": result = ((DreadOut.language != 0) ? "REGISTRASI DREADOUT" : "REGISTER DREADOUT ACCOUNT"); break;
		case "TO BE CONTINUED": result = ((DreadOut.language != 0) ? "BERSAMBUNG" : "TO BE CONTINUED"); break;
		// Each key from here to the paragraph's end is one display line of a multi-line
		// explanation, so a caller fetches them one at a time in order and stacks them; the
		// Indonesian lines break at different points, so each line reads correctly only within the
		// full set.
		case "To enable you sharing your picture to Facebook, first we need you to authorize": result = ((DreadOut.language != 0) ? "Sebelum anda bisa memperlihatkan gambar di Facebook, anda harus memperbolehkan" : "To enable you sharing your picture to Facebook, first we need you to authorize"); break;
		case "DreadOut Facebook application to post on your behalf by providing your DreadOut's ": result = ((DreadOut.language != 0) ? "Aplikasi Dreadout di Facebook untuk membuat posting atas nama anda, dengan memberikan" : "DreadOut Facebook application to post on your behalf by providing your DreadOut's "); break;
		case "access token that is generated by Facebook for you.": result = ((DreadOut.language != 0) ? "access-token yang dibuat Facebook untuk anda." : "access token that is generated by Facebook for you."); break;
		case "To get the access token, DreadOut will open a web browser to authorize yourself": result = ((DreadOut.language != 0) ? "Untuk mendapatkan access-token, Aplikasi ini akan membuka web-browser agar anda" : "To get the access token, DreadOut will open a web browser to authorize yourself"); break;
		case "to Facebook. In the web browser, you will be asked by Facebook to": result = ((DreadOut.language != 0) ? "dapat masuk ke Facebook. Di sana anda akan ditanyakan nama dan kata kunci" : "to Facebook. In the web browser, you will be asked by Facebook to"); break;
		case "enter your username and password to authenticate yourself. ": result = ((DreadOut.language != 0) ? "untuk mengotentikasikan diri anda." : "enter your username and password to authenticate yourself. "); break;
		case "Once you authenticated, Facebook will ask you whether you allow DreadOut": result = ((DreadOut.language != 0) ? "Setelah anda terotentikasi, Facebook akan menanyakan anda untuk mengijinkan aplikasi" : "Once you authenticated, Facebook will ask you whether you allow DreadOut"); break;
		case "application connects with you. Click 'Go to App' to proceed. Facebook then will": result = ((DreadOut.language != 0) ? "Dreadout tersambung dengan anda. Klik 'Go to App' untuk melanjutkan. Lalu Facebook" : "application connects with you. Click 'Go to App' to proceed. Facebook then will"); break;
		case "ask you to whether you allow DreadOut application to post on your wall on your": result = ((DreadOut.language != 0) ? "akan menanyakan apakah aplikasi Dreadout boleh memasang post pada wall anda, atas nama" : "ask you to whether you allow DreadOut application to post on your wall on your"); break;
		case "behalf. Click 'Allow' to proceed. Facebook then generates your access token": result = ((DreadOut.language != 0) ? "anda. Klik 'Allow' untuk melanjutkan. Facebook akan membuat access-token" : "behalf. Click 'Allow' to proceed. Facebook then generates your access token"); break;
		case "to give to the DreadOut application.": result = ((DreadOut.language != 0) ? "yang bisa anda gunakan di dalam Aplikasi Dreadout" : "to give to the DreadOut application."); break;
		case "You will be then redirected to DreadOut web page where Facebook tells us your": result = ((DreadOut.language != 0) ? "Anda akan diarahkan ke halaman web Dreadout dimana Facebook akan memberikan" : "You will be then redirected to DreadOut web page where Facebook tells us your"); break;
		case "generated access token. Select and copy your access token, then go back to the": result = ((DreadOut.language != 0) ? "access-token. Pilih dan salin access-token anda, lalu kembali ke aplikasi" : "generated access token. Select and copy your access token, then go back to the"); break;
		case "DreadOut game where you left and click 'Paste', and then press 'Confirm'.": result = ((DreadOut.language != 0) ? "dimana terakhir anda meninggalkan game, dan tekan 'Salin' lalu tekan 'Tetapkan'" : "DreadOut game where you left and click 'Paste', and then press 'Confirm'."); break;
		// These two keys form a prompt shown before the game window goes to the background, and
		// the second tells the player how to return with the copied token.
		case "DREADOUT WILL NOW MINIMIZE.": result = ((DreadOut.language != 0) ? "DREADOUT SEKARANG AKAN MINIMIZE." : "DREADOUT WILL NOW MINIMIZE."); break;
		case "Copy your token code from browser and restore Dreadout from Windows taskbar.": result = ((DreadOut.language != 0) ? "Salin token anda dari browser dan kembali ke Aplikasi Dreadout melalui taskbar Windows" : "Copy your token code from browser and restore Dreadout from Windows taskbar."); break;
		case "DONE.": result = ((DreadOut.language != 0) ? "SELESAI." : "DONE."); break;
		case "Congratulations, DreadOut is now connected to your Facebook account!": result = ((DreadOut.language != 0) ? "Selamat, Dreadout sekarang tersambung dengan akun Facebook anda!" : "Congratulations, DreadOut is now connected to your Facebook account!"); break;
		case "Now you can post your pictures from Dreadout gallery to your Facebook page.": result = ((DreadOut.language != 0) ? "Sekarang anda dapat mem-post gambar dari galeri Dreadout ke halaman facebook anda." : "Now you can post your pictures from Dreadout gallery to your Facebook page."); break;
		case "DREADOUT DEVELOPMENT TEAM": result = ((DreadOut.language != 0) ? "TIM DEVELOPMENT DREADOUT" : "DREADOUT DEVELOPMENT TEAM"); break;
		case "FUND IT": result = ((DreadOut.language != 0) ? "BERI DANA" : "FUND IT"); break;
		// Short connective words such as via and Or get their own keys, so sentences built from
		// pieces still go through the same lookup.
		case "via": result = ((DreadOut.language != 0) ? "via" : "via"); break;
		case "We have some surprise for you in our next future release.": result = ((DreadOut.language != 0) ? "Kita punya beberapa kejutan untuk game rilis kita didepan." : "We have some surprise for you in our next future release."); break;
		case "Or": result = ((DreadOut.language != 0) ? "Atau" : "Or"); break;
		case "Head to our steam greenlight page and vote Yes!.": result = ((DreadOut.language != 0) ? "Masuk ke halaman greenlight kita dan vote Yes!." : "Head to our steam greenlight page and vote Yes!."); break;
		// Strings not handled by a case land in this nested conditional, which compares tx against
		// each remaining key from the outermost test inward and returns the first matching
		// translation; if none equals tx, the innermost branch returns tx itself. For example,
		// Text("QUIT") fails the first test, passes the second and yields "KELUAR" when the
		// language is non-zero. A null tx differs from every literal, so it reaches the innermost
		// branch and null is returned.
		default: result = ((tx != "Thank you for playing, hope you guys like our game. \rCheers!") ? ((tx != "QUIT") ? ((tx != "Note that you can share you pictures in the gallery to your Facebook account") ? ((tx != "by clicking DreadOut's Facebook share button below the picture.") ? ((tx != "NO THANKS") ? ((tx != "ENABLE SHARING") ? ((tx != "Enter comments :") ? ((tx != "Posting picture to facebook...") ? ((tx != "Uploading failed!") ? ((tx != "Uploading successfull.") ? ((tx != "You are connected to facebook as :") ? ((tx != "You are not signed in.") ? ((tx != "Now you have the key to the main door") ? ((tx != "Unable connecting to Facebook, Please Try Again!") ? ((tx != "Or") ? ((tx != "Or") ? tx : ((DreadOut.language != 0) ? "Atau" : "Or")) : ((DreadOut.language != 0) ? "Atau" : "Or")) : ((DreadOut.language != 0) ? "Koneksi ke facebook gagal, coba lagi!" : "Unable connecting to Facebook, Please Try Again!")) : ((DreadOut.language != 0) ? "Anda telah mendapatkan kunci ke pintu utama" : "Now you have the key to the main door")) : ((DreadOut.language != 0) ? "Anda belum terkoneksi." : "You are not signed in.")) : ((DreadOut.language != 0) ? "Anda tersambung ke facebok sebagai : " : "You are connected to facebook as :")) : ((DreadOut.language != 0) ? "Upload berhasil." : "Uploading successfull.")) : ((DreadOut.language != 0) ? "Upload gagal!" : "Uploading failed!")) : ((DreadOut.language != 0) ? "Posting gambar ke facebook..." : "Posting picture to facebook...")) : ((DreadOut.language != 0) ? "Masukkan komentar :" : "Enter comments :")) : ((DreadOut.language != 0) ? "BOLEHKAN SHARING" : "ENABLE SHARING")) : ((DreadOut.language != 0) ? "TIDAK, TERIMA KASIH" : "NO THANKS")) : ((DreadOut.language != 0) ? "Dengan cara menekan tombol share dibawah." : "by clicking DreadOut's Facebook share button below.")) : ((DreadOut.language != 0) ? "Anda dapat memperlihatkan gambar pada gallery ini di akun Facebook anda." : "Note that you can share you pictures in the gallery to your Facebook account")) : ((DreadOut.language != 0) ? "KELUAR" : "QUIT")) : ((DreadOut.language != 0) ? "Terima kasih, kami harap anda menyukai game kami, \rCheers!" : "Thank you for playing, hope you guys like our game. \rCheers!")); break;
		}
		// For a non-null tx the result is never null, since default falls back to tx itself.
		return result;
	}
	/// <summary>
	/// Returns the dialogue line for a conversation id in the current language, or null for any id
	/// outside the listed set, so callers must check for null before displaying it. Small ids hold
	/// one side of the exchange and ids in the thousands hold the answers that follow them: 1001
	/// and 1002 reply to 1, 3001 and 3002 reply to 3, and 5001 replies to 5.
	/// </summary>
	public static string Convo(int id) {
		// The chained conditionals test id in a fixed order and stop at the first equal value; for
		// example, id 3002 fails the tests for 1, 1001, 1002, 2, 3 and 3001, then returns the
		// refusal line in the current language. The text for id 10 carries a \n, so it displays on
		// two lines in both languages. Ids 3 and 5 share the same text, as do 3001 and 5001, yet
		// each is its own id.
		return (id == 1) ? ((DreadOut.language != 0) ? "Linda?! Ngapain kamu disini?!" : "You?! What are you doing here?!") : ((id == 1001) ? ((DreadOut.language != 0) ? "Siapa kamu? Kamu bukan Ira temanku!" : "Who are you? You're not my friend!") : ((id == 1002) ? ((DreadOut.language != 0) ? "Kurang tahu, tapi kita harus pergi dari sini!" : "I don't know, but we have to get out of here!") : ((id == 2) ? ((DreadOut.language != 0) ? "Kalo gue bukan temen lu, terus siapa dong? Hantu?" : "If I'm not your friend and then who am i? A Ghost?") : ((id == 3) ? ((DreadOut.language != 0) ? "Ikutin gue ya" : "C'mon follow me") : ((id == 3001) ? ((DreadOut.language != 0) ? "Oke!" : "OK!") : ((id == 3002) ? ((DreadOut.language != 0) ? "Tidak! Kamu bukan temanku!" : "No! You're not my friend!") : ((id == 4) ? ((DreadOut.language != 0) ? "Anak baik..." : "Good girl...") : ((id == 5) ? ((DreadOut.language != 0) ? "Ikutin gue ya" : "C'mon follow me") : ((id == 5001) ? ((DreadOut.language != 0) ? "Oke!" : "OK!") : ((id == 10) ? ((DreadOut.language != 0) ? "Saya ngga bisa pergi dari tempat ini Linda, cuma kamu yang bisa,\n cepat pergi dari tempat ini, bawa kunci ini dan pergi, sekarang!" : "I can't leave this place, you are the only one who can get out of this place \n you have to get out of here, take this key and leave, now!") : null))))))))));
	}
}
