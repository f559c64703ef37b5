/* Stand-in for the maker's native AESDecrypt.dll, which can't be had: the two functions that
 * Converter_Form calls for the UDP discovery, each AES-128 on one 16-byte block in place, with a
 * fixed key of this stand-in's own. The work is handed on to OpenSSL. Mono loads it as
 * libAESDecrypt.so from the folder of SerialCom.exe. */
#include <openssl/aes.h>

static const unsigned char key[16] = {
    0x53, 0x74, 0x61, 0x6E, 0x64, 0x2D, 0x69, 0x6E, 0x20, 0x41, 0x45, 0x53, 0x20, 0x6B, 0x65, 0x79
};

void Aes_Encrypt(unsigned char *state)
{
    AES_KEY aes;
    AES_set_encrypt_key(key, 128, &aes);
    AES_encrypt(state, state, &aes);
}

void Aes_Decrypt(unsigned char *state)
{
    AES_KEY aes;
    AES_set_decrypt_key(key, 128, &aes);
    AES_decrypt(state, state, &aes);
}
