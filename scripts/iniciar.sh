#!/usr/bin/env bash
# Sobe o MariaDB (carregando o esquema se o banco foco não existe) e a API em http://127.0.0.1:5000,
# no ambiente Development (Swagger em /).
set -euo pipefail
RAIZ="$(cd "$(dirname "$0")/.." && pwd)"
"$RAIZ/scripts/banco.sh" foco
cd "$RAIZ/src"
ASPNETCORE_ENVIRONMENT=Development exec dotnet run --urls http://127.0.0.1:5000
