using System;

namespace Photon.SocketServer.Security
{
    /// <summary>
    /// This class generates a private-public key pair based on a given prime and base. A shared secret key can be derived from the private key and the public key from the peer.
    /// </summary>
    internal interface ICryptoProvider : IDisposable
    {
        /// <summary>
        /// Gets if the sytem is initialized. An initialized system has a publicKey and a pair of privateKey and publicKey.
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// Gets the public key if algorithm is initialized, null otherwise.
        /// </summary>
        byte[] PublicKey { get;  }

        /// <summary>
        /// Derives shared secret key based on the private key and the peer's public key.
        /// </summary>
        /// <param name="otherPartyPublicKey">The other party's public key.</param>
        void DeriveSharedKey(byte[] otherPartyPublicKey);


        /// <summary>
        /// Encrypts data with the shared key
        /// </summary>
        /// <param name="data">The data we want to encrypt</param>
        /// <returns>The encrypted data</returns>
        byte[] Encrypt(byte[] data);


        /// <summary>
        /// Encrypts data with the shared key
        /// </summary>
        /// <param name="data">The data we want to encrypt</param>
        /// <param name="offset">The start offset in the buffer at which to begin encrypting</param>
        /// <param name="count">The number of bytes of data to encrypt</param>
        /// <returns>The encrypted data</returns>
        byte[] Encrypt(byte[] data, int offset, int count);



        /// <summary>
        /// Decrypts data using the shared key.
        /// </summary>
        /// <param name="data">The encrypted data we want to decrypt</param>
        /// <returns>The decrypted data</returns>
        byte[] Decrypt(byte[] data);


        /// <summary>
        /// Decrypts data using the shared key.
        /// </summary>
        /// <param name="data">The encrypted data we want to decrypt</param>
        /// <param name="offset">The start offset in the buffer at which to begin decrypting</param>
        /// <param name="count">The number of bytes of data to decrypt</param>
        /// <returns>The decrypted data</returns>
        byte[] Decrypt(byte[] data, int offset, int count);
    }
}
