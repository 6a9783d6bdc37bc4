#!/usr/bin/env python3
# Stand-in for the sign-in service that issues the tills' tokens, which is not part of this
# program: prints a bearer token (HS256 JWT) signed with the Jwt settings of src/appsettings.json.
import base64, hashlib, hmac, json, os, sys, time

settings = os.path.join(os.path.dirname(os.path.abspath(__file__)), "..", "src", "appsettings.json")
jwt = json.load(open(settings))["Jwt"]

def part(data):
    raw = data if isinstance(data, bytes) else json.dumps(data, separators=(",", ":")).encode()
    return base64.urlsafe_b64encode(raw).rstrip(b"=").decode()

claims = {"sub": sys.argv[1] if len(sys.argv) > 1 else "till", "iss": jwt["Issuer"], "aud": jwt["Audience"],
          "exp": int(time.time()) + 8 * 3600}
unsigned = part({"alg": "HS256", "typ": "JWT"}) + "." + part(claims)
signature = hmac.new(jwt["Key"].encode(), unsigned.encode(), hashlib.sha256).digest()
print(unsigned + "." + part(signature))
