#!/usr/bin/env bash
# Instala (quando falta) e inicia o MariaDB do Debian em 127.0.0.1:3306, cria o usuário foco/foco
# e carrega src/Banco/Foco.sql no banco pedido quando ele não existe.
# Uso: scripts/banco.sh [banco] [--recriar]   (banco padrão: foco; --recriar apaga e carrega de novo)
set -euo pipefail
BANCO="${1:-foco}"
RAIZ="$(cd "$(dirname "$0")/.." && pwd)"
SUDO=""; [ "$(id -u)" = 0 ] || SUDO="sudo"

if ! command -v mariadbd >/dev/null; then
    $SUDO apt-get update -q
    $SUDO env DEBIAN_FRONTEND=noninteractive apt-get install -y -q mariadb-server
fi

if ! $SUDO mariadb-admin ping --silent >/dev/null 2>&1; then
    $SUDO mkdir -p /run/mysqld
    $SUDO chown mysql:mysql /run/mysqld
    [ -d /var/lib/mysql/mysql ] || $SUDO mariadb-install-db --user=mysql --datadir=/var/lib/mysql >/dev/null
    $SUDO sh -c 'nohup mariadbd-safe --user=mysql --bind-address=127.0.0.1 --port=3306 >/dev/null 2>&1 &'
    for _ in $(seq 60); do $SUDO mariadb-admin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi

$SUDO mariadb -e "CREATE USER IF NOT EXISTS 'foco'@'127.0.0.1' IDENTIFIED BY 'foco';
    CREATE USER IF NOT EXISTS 'foco'@'localhost' IDENTIFIED BY 'foco';
    GRANT ALL ON \`foco%\`.* TO 'foco'@'127.0.0.1'; GRANT ALL ON \`foco%\`.* TO 'foco'@'localhost';"

if [ "${2:-}" = "--recriar" ]; then
    $SUDO mariadb -e "DROP DATABASE IF EXISTS \`$BANCO\`;"
fi
if [ -z "$($SUDO mariadb -N -e "SHOW DATABASES LIKE '$BANCO'")" ]; then
    $SUDO mariadb -e "CREATE DATABASE \`$BANCO\` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;"
    $SUDO mariadb "$BANCO" < "$RAIZ/src/Banco/Foco.sql"
fi
